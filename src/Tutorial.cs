using UnityEngine;

/// <summary>
/// Controlled the tutorial pop up and when it will start and end.
/// </summary>
public class Tutorial : MonoBehaviour {

    /// <summary>
    /// Start the tutorial after the first level.<para/>
    /// This method is called by button after second color.
    /// </summary>
    public void StartTutorial()
    {
        //If tutorial isn't started, start it
        if(!PlayerPrefs.HasKey("Tutorial"))
        {
            //start tutorial by activating popup
            GetComponent<Animator>().SetBool("IsOpen", true);

            //set the tutorial that it's completed
            PlayerPrefs.SetString("Tutorial", string.Empty);
            // Only the key's presence matters. Saving now means the popup never shows again, even
            // if the app quits before StopTutorial.
            PlayerPrefs.Save();

            //stop tutorial after 2 seconds
            Invoke("StopTutorial", 2f);

        }
    }

    /// <summary>
    /// Ends the tutorial after time.
    /// </summary>
    public void StopTutorial()
    {
        //pop up animation for deactivating pop up
        GetComponent<Animator>().SetBool("IsOpen", false);
    }

}
