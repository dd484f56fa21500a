// Replacement for the chest asset's FCMain (not here): opens the chest through its Animator.
using UnityEngine;

public class FCMain : MonoBehaviour
{
    public void Open()
    {
        GetComponentInChildren<Animator>().SetTrigger("Open");
    }
}
