/*
 * Opens the entries of arrVisitPage one at a time and rewards the player after each visit.
 * VisitPage records the first unvisited entry in PlayerPrefs, sets the VisitPage flag and opens
 * it. When the app resumes, OnApplicationPause calls CoinsManager's visitPageReward, clears the
 * flag and hides visitPage once every entry has been used.
 */
using UnityEngine;

/// <summary>
/// Manager for help us
/// </summary>
public class VisitPageManager : MonoBehaviour {

    public static VisitPageManager instance;

    public GameObject visitPage;

    public string[] arrVisitPage;

    /// <summary>
    /// Visits the page.
    /// </summary>
    public void VisitPage()
    {
        string visitString = GetUrlVisitPage();
        // "null" is the string GetUrlVisitPage returns when no entry is left; it is not a null
        // reference.
        if (visitString != "null")
        {
            Debug.Log("Otvara url " + visitString);

            PlayerPrefs.SetInt(visitString, 1);
            PlayerPrefs.SetInt("VisitPage", 1);
            PlayerPrefs.Save();
            Application.OpenURL(visitString);
        }
        else
        {
            visitPage.SetActive(false);
        }
    }

    /// <summary>
    /// Gets the URL of the visit page.
    /// </summary>
    /// <returns>The URL visit page.</returns>
    public string GetUrlVisitPage()
    {
        foreach (string s in arrVisitPage)
        {
            if (!PlayerPrefs.HasKey(s))
            {
                return s;
            }
        }

        // Reaching this point also records VisitLimit, which makes Awake hide visitPage on later
        // launches; with entries A and B, that happens once both keys exist.
        PlayerPrefs.SetInt("VisitLimit", 1);
        PlayerPrefs.Save();
        return "null";
    }

    void Awake()
    {
        instance = this;

        if (PlayerPrefs.HasKey("VisitLimit"))
        {
            visitPage.SetActive(false);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!Usao sam u pause application");
        if (!pauseStatus)
        {
            Debug.Log("nepauzirano za visit");
            if (PlayerPrefs.HasKey("VisitPage"))
            {
                if (PlayerPrefs.GetInt("VisitPage") == 1)
                {
                    Debug.Log("Nagrada");
                    CoinsManager.instance.visitPageReward();

                    string visitString = GetUrlVisitPage();

                    if (visitString == "null")
                    {
                        visitPage.SetActive(false);
                    }
                    // Resetting the flag stops a later resume without a new visit from paying the
                    // reward again.
                    PlayerPrefs.SetInt("VisitPage", 0);
                    PlayerPrefs.Save();
                }
            }
        }
    }
}
