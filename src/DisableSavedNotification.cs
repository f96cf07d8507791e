using UnityEngine;

public class DisableSavedNotification : MonoBehaviour {
	
	// Update is called once per frame
	void Update ()
    {
        // One TurnOff is queued while open, so the notification closes 2.5 s after it opened.
        if (this.GetComponent<Animator>().GetBool("IsOpen") == true && !IsInvoking("TurnOff"))
        {
            this.Invoke("TurnOff", 2.5f);
        }
	}

    //Ugasi obavestenje da je fotografija sacuvan
    void TurnOff()
    {
        MenuManager.instance.PlayStopInAnimation(this.GetComponent<Animator>());
    }
}
