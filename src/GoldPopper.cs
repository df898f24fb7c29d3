/*
 * Fires the "pop" trigger on three gold animators at once when Pop is called.
 */
using UnityEngine;

public class GoldPopper : MonoBehaviour
{
    [SerializeField]
    private Animator gold1, gold2, gold3;


    public void Pop()
    {
        gold1.SetTrigger("pop");
        gold2.SetTrigger("pop");
        gold3.SetTrigger("pop");
    }
}
