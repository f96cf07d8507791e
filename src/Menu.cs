using UnityEngine;

/// <summary>
/// One screen; it is open while its Animator's "IsOpen" bool is set.
/// </summary>
public class Menu : MonoBehaviour
{
    public bool IsOpen
    {
        get { return GetComponent<Animator>().GetBool("IsOpen"); }
        set { GetComponent<Animator>().SetBool("IsOpen", value); }
    }
}
