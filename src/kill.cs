/*
 * Shows a close button three seconds after Start, destroys its own GameObject when Kill is called,
 * and GoTo opens the Android link.
 */
using UnityEngine;

public class kill : MonoBehaviour
{
    [SerializeField]GameObject closeButton;
    [SerializeField] string iosLink;
    [SerializeField] string androidLink;

    private void Start()
    {
        Invoke("CloseButton", 3);
    }

    void CloseButton()
    {
        closeButton.SetActive(true);
    }

    public void Kill()
    {
        Destroy(gameObject);
    }

    public void GoTo()
    {
        Application.OpenURL(androidLink); 

    }
}
