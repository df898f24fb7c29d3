using UnityEngine;
using UnityEngine.UI;

public class titleSwitcher : MonoBehaviour
{
    [SerializeField] Sprite iosTitle;
    // Start is called before the first frame update
    void Awake()
    {
#if UNITY_IOS
        GetComponent<Image>().sprite = iosTitle;
#endif
    }
}
