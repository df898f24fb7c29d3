/*
 * Opens a fixed web address through Application.OpenURL when OpenWelnerex is called.
 */
using UnityEngine;

public class nicnaclink : MonoBehaviour
{ public void OpenWelnerex()
    {
        Application.OpenURL("http://studio.example");
    }
}
