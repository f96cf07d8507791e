using UnityEngine;

public class DisableSavedNotification : MonoBehaviour {
	
	// Update is called once per frame
	void Update ()
    {
        // Invoke is queued again every frame while open, so TurnOff runs repeatedly about 2.5 s
        // after each frame.
        if (this.GetComponent<Animator>().GetBool("IsOpen") == true)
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
