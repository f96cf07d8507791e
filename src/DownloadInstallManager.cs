/*
 * Opens URLs from a list one at a time and pays a reward when OnApplicationPause next reports
 * false. Each opened URL is stored as its own preference key so it is not offered again, and
 * "DownLoadInstall" set to 1 marks a reward that is waiting; the pause handler pays it once and
 * clears the flag. When every URL has been used, GetUrlDownloadInstall saves "DowloadLimit" and
 * returns the string "null", and the button is hidden, which Awake repeats in later sessions.
 */
using UnityEngine;

public class DownloadInstallManager : MonoBehaviour {

    public static DownloadInstallManager instance;

    public GameObject downloadInstall;
    public string[] arrDownloadInstall;

    public void DownloadInstall()
    {
        string urlDownloadInstall = GetUrlDownloadInstall();
        if (urlDownloadInstall != "null")
        {
            Debug.Log("Otvara url "+urlDownloadInstall);
            PlayerPrefs.SetInt(urlDownloadInstall, 1);

            PlayerPrefs.SetInt("DownLoadInstall", 1);
            PlayerPrefs.Save();
            Application.OpenURL(urlDownloadInstall);
        }
        else
        {
            downloadInstall.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first URL, in array order, that has no preference key yet.
    /// </summary>
    public string GetUrlDownloadInstall()
    {
        foreach (string s in arrDownloadInstall)
        {
            if (!PlayerPrefs.HasKey(s))
            {
                return s;
            }
        }

        PlayerPrefs.SetInt("DowloadLimit", 1);
        PlayerPrefs.Save();
        return "null";
    }

	// Use this for initialization
	void Awake () {
        instance = this;
        if (PlayerPrefs.HasKey("DowloadLimit"))
        {
            downloadInstall.SetActive(false);
        }
	}
	
	void OnApplicationPause (bool pauseStatus) {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!Usao sam u pause application");
        if (pauseStatus == false)
        {
            //zavrsio sam instaliranje
            if (PlayerPrefs.HasKey("DownLoadInstall") && PlayerPrefs.GetInt("DownLoadInstall")==1)
            {
                Debug.Log("Nagrada");
                CoinsManager.instance.downloadInstallReward();
                string urlDownloadInstall = GetUrlDownloadInstall();

                if (urlDownloadInstall == "null")
                {
                    downloadInstall.SetActive(false);
                }
                PlayerPrefs.SetInt("DownLoadInstall", 0);
                PlayerPrefs.Save();
            }
        }
	}
}
