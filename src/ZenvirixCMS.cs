/*
 * Bridges the Unity game to the Android activity and to the in-app purchase bindings. Public
 * methods call Java methods by name on the current UnityPlayer activity, and private single-string
 * handlers take replies whose parts are separated by '#'. Awake and the lazy Instance lookup keep
 * one scene copy, which can persist across scene loads. On Start the component waits three seconds
 * and asks whether the "AppStart" action is loaded; it starts the action on a Ready reply and asks
 * again every three seconds otherwise. Most paths write into the shared statusText field before
 * passing it to Logger, so a handler whose switch matches no case logs the previous message again.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Unity adds an Input component alongside this one when the script is added to a GameObject in the
/// editor.
/// </summary>
[RequireComponent(typeof(Input))]
public class ZenvirixCMS : MonoBehaviour
{

	// 1 - UNITY SCRIPT
	// 2.Set unique GameObject name to unity object

	//3. Reference to Instance
	private static ZenvirixCMS instance = null;
	/// <summary>
	/// Lazily looks up the scene copy on first access; returns null if no ZenvirixCMS exists in the
	/// loaded scenes.
	/// </summary>
	public static ZenvirixCMS Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(ZenvirixCMS)) as ZenvirixCMS;
			}
			return instance;
		}
	}

	//For logger
	private string statusText;
	/// <summary>
	/// Set only by the obsolete SetOptionID and SetFieldID, and read by the parameterless
	/// GetValueFromServer; ValueFromServer declares locals with the same names, so it leaves these
	/// fields untouched.
	/// </summary>
	private string optionID;
	private string fieldID;
	/// <summary>
	/// Static, so the value is shared by every copy and outlives a destroyed object; onCMSReady
	/// sets it.
	/// </summary>
	public static bool cmsReady = false;
    /// <summary>
    /// Checked once in Awake, so it has to be set in the inspector before play; changing it later
    /// has no effect.
    /// </summary>
    public bool transferObjectsBetweenScenes = true;
    /// <summary>
    /// Becomes true when BannerAlert gets "Ready", and nothing in this class sets it back to false.
    /// </summary>
    public static bool bannerReady = false;

    #region Unity lifecycle
	void Awake()
	{
		// A copy kept from an earlier load of the scene stays the only one.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
        // The native side sends messages to a GameObject by name, so the object is renamed to
        // "ZenvirixCMS" to receive them.
        gameObject.name = GetType().Name;//NAME OF CLASS IN PLAYER
		// With the flag off, the object is destroyed on the next scene load and Instance then
		// finds whatever copy the new scene holds.
		if (transferObjectsBetweenScenes)
		{
			//Pass between scene
			DontDestroyOnLoad(gameObject);
		}
	}

	//Start main
	void Start()
	{
        // Invoke looks the method up by its name string, so renaming StartAppInterstitial breaks
        // the delayed start without a compile error.
        Invoke("StartAppInterstitial", 3f);
	} // Start()

	/// <summary>
	/// Most log output passes through here; InterstitialStatus and InAppPurchased call Debug.Log
	/// directly.
	/// </summary>
	private void Logger(string text)
	{
		Debug.Log(text);
	} // Logger()

    #endregion

    #region AppStart
    /// <summary>
    /// The answer arrives later in isActionLoadedResult, which schedules this method again through
    /// Invoke while the reply is NotReady.
    /// </summary>
    private void StartAppInterstitial()
    {
                IsActionLoaded("AppStart");
    }
    #endregion

    #region CMS methods

    //Called on opening APP - replacing START methoda
    private void onCMSReady(string msg)
	{
		// Only the exact strings "true" and "false" change cmsReady; any other message leaves
		// cmsReady and statusText as they were, so Logger repeats the previous message.
		switch (msg)
		{
			case ("true"):
				cmsReady = true;
				statusText = "CMS je inicijalizovan :)";
				break;
			case ("false"):
				statusText = "Doslo je do greske, CMS jos uvek nije inicijalizovan!";
				cmsReady = false;
				break;
		}

        Logger(statusText);
    }

    public void TurnOffUserInteraction()
    {
        Logger("TurnOffUserInteraction");
        Input.TurnOffUserInteraction();
    }

    public void TurnOnUserInteraction()
    {
        Logger("TurnOnUserInteraction");
        Input.TurnOnUserInteraction();
    }

    /// <summary>
    /// Expects "option#field#value"; a message with fewer than three '#'-separated parts throws
    /// IndexOutOfRangeException on the indexing.
    /// </summary>
    private void ValueFromServer(string msg)
	{
		string[] fields = msg.Split('#');
		string optionID = fields[0];
		string fieldID = fields[1];
		string value = fields[2];

		statusText = "Procitana vrednost za option:" + optionID + " i field:" + fieldID + " sa servera je: " + value;

		switch (fieldID)
		{
			case ("dailyReward"):
				break;

			case ("facebookPostReward"):
				break;
		}

		Logger(statusText);

	} // ValueFromServer()

    #region ObsolteV2
    //Banner
    private void BannerAlert(string message)
	{
		// On "Ready" the banner is shown at once through ShowBanner("banner"); "Unavailable" only
		// logs, and bannerReady keeps whatever value it had.
		switch (message)
		{
			case ("Ready"):
				statusText = "Banner ready!";
				bannerReady = true;
                ShowBanner("banner");
				break;
			case ("Unavailable"):
				statusText = "Banner unavailable!";
				break;
		}
        Logger(statusText);
    }

    //Reward
    private void RewardFinished(string amount)
    {

        string amountString = string.Empty;

        // An empty amount adds no suffix, so the log reads "Reward finnished " with a trailing
        // space; an amount of "50" gives "Reward finnished Nagrade : 50".
        if (amount != string.Empty)
        {
            amountString = "Nagrade : " + amount;
        }

        statusText = "Reward finnished " + amountString;

        Logger(statusText);
    }
    #endregion

    /// <summary>
    /// Expects "message#action", e.g. "Ready#AppStart"; a string without '#' throws
    /// IndexOutOfRangeException at the second index.
    /// </summary>
    private void isActionLoadedResult(string fullMessage)
    {
		string[] fullMessageArray = fullMessage.Split ('#');
		string message = fullMessageArray[0];
		string action = fullMessageArray [1];

        // The "reward" branch sets no statusText, so the Logger call below repeats what was logged
        // before; on Ready it starts the action through Instance rather than through this object.
        if (action == "reward")
        {
            switch (message)
            {
                case ("Ready"):
                    Instance.StartCMSAction("reward");
                    break;
                case ("NotReady"):
                    break;
            }
        }else if (action == "AppStart")
        {
            switch (message)
            {
                case ("Ready"):
                    statusText = "Action sa imenom: " + action + " je dostupan";
                    StartCMSAction("AppStart");
                    break;
                case ("NotReady"):
                    statusText = "Action sa imenom: " + action + " nije dostupan";
                    // Schedules another availability check, so "AppStart" is polled every three
                    // seconds until a Ready reply arrives, with no limit on the number of retries.
                    Invoke("StartAppInterstitial", 3f);
                    break;
            }
        }
        else
        {
            // Any other action name is only logged; a message other than Ready or NotReady leaves
            // statusText as it was.
            switch (message)
            {
                case ("Ready"):
                    statusText = "Action sa imenom: " + action + " je dostupan";
                    break;
                case ("NotReady"):
                    statusText = "Action sa imenom: " + action + " nije dostupan";
                    break;
            }
        }

        Logger(statusText);
    }


    private void CurrentTime(string date)
    {
		// The text must exactly match day.month.year hour:minute:second on a 24-hour clock;
		// anything else makes ParseExact throw FormatException, which this method does not catch.
		DateTime currentDate = DateTime.ParseExact (date, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);

			// ToString uses the current culture, so the logged form can differ from the incoming
			// format.
			statusText = "Trenutno vreme na serveru je: " + currentDate.ToString();
			Logger(statusText);

    }
    #endregion



    #region CMSV2

	//Show Banner on author
	public void ShowBanner(string actionName)
	{
		statusText = "Kliknut je ShowBanner";
		Logger(statusText);
		try
		{
			// Every native call in the class takes this route: the static currentActivity field of
			// UnityPlayer, then a Java method called by name with string arguments; the using
			// blocks dispose both Java references afterwards.
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// The action name is forwarded unchanged; BannerAlert calls this with "banner"
					// when the banner reports Ready.
					javaObject.Call("showBanner",actionName);
				} // using - UnityPlayerActivity
			} // using - com.unity3d.player.UnityPlayer
		}
		catch
		{
			// Any exception, for example when no Android player is present, is caught and only
			// logged, so callers get no signal that the call failed.
			Logger("Error Contacting Android!");
		} // try
	} // ShowBanner()

	//Hide Banner on author
	public void HideBanner()
	{
		statusText = "Kliknut je HideBanner";
		Logger(statusText);
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// InAppPurchased calls this after a RemoveAds purchase.
					javaObject.Call("hideBanner");
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // HideBanner()

	public void GetCurrentTimeFromServer()
	{
		statusText = "Kliknuto je GetCurrentTimeFromServer";
		Logger(statusText);
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// Call without a type argument returns nothing, so any answer has to come back
					// as a separate message.
					javaObject.Call("getCurrentTimeFromServer");
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	}//GetCurrentTimeFromServer

	//Start action from App logic
	public void StartCMSAction(string actionName)
	{
		statusText = "Kliknut je StartCMSAction za " + actionName;
		Logger(statusText);
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// Reached from isActionLoadedResult for "reward" and "AppStart" once they are
					// Ready, and from ShowAd with any action name.
					javaObject.Call("startAction",actionName);
				} // using - UnityPlayerActivity
			} // using - com.unity3d.player.UnityPlayer
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // StartCMSAction()

	//Call is action loaded
	public void IsActionLoaded(string actionName)
	{
		// actionName must not be null, because this ToString call runs before the try and would
		// throw NullReferenceException.
		statusText = "Kliknut je isActionLoaded za ID " + actionName.ToString();
		Logger(statusText);
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					javaObject.Call("isActionLoaded", actionName.ToString());
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} //IsActionLoaded()

	//Options fetch CMS
	public void GetValueFromServer(string optionName, string valueName)
	{
		// Both names must be non-null, because their ToString calls run before the try.
		statusText = "Kliknut je GetValueFromServer sa optionName-om: : " + optionName.ToString() + " valueName-om: " + valueName.ToString();
		Logger(statusText);
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					javaObject.Call("getValue", optionName, valueName);
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	}  // GetValueFromServer()

    public void RemoveADs()
    {
    }
    #endregion

    #region Obsolete
    [Obsolete]
    void VideoADAlert(string message)
	{
		// Maps each known status string to a log line; an unknown status repeats the previous
		// statusText.
		switch (message)
		{
			case ("Ready"):
				statusText = "VIDEO IS READY";
				break;
			case ("NotReady"):
				statusText = "VIDEO IS NOT READY";
				statusText = "Video nije dostupan";
				break;
			case ("Started"):
				statusText = "VIDEO AD STARTED";
				break;
			case ("Ended"):
				statusText = "VIDEO AD ENDED";
				break;
			case ("Reward"):
				statusText = "Dobio si nagradu od XXX coin-a";
				break;
		} // switch

		Logger(statusText);
	} // VideoADAlert()

	//Interstitial Ready
	[Obsolete]
	private void InterstitialStatus(string fullMessage)
	{
		// Expects "message#ID"; only the first two parts are read, and a string without '#'
		// throws.
		string[] fullMessageArray = fullMessage.Split ('#');
		string message = fullMessageArray[0];
		string ID = fullMessageArray [1];
		
		switch (message)
		{
		case ("Ready"):
			statusText = "Interstitial sa ID-jem: " + ID + " je dostupan";
			break;
		case ("NotReady"):
			statusText = "Interstitial sa ID-jem: " + ID + " nije dostupan";
			break;
		}

		Debug.Log(statusText);
		
	} // isReady() - Replaced in v2

	//Return value from server - replaced from v2
	[Obsolete]
	private void ReturnedValueFromServer(string msg)
	{
		// The parts are placed as value#option#field here, while ValueFromServer reads
		// option#field#value.
		string[] fields = msg.Split('#');
		string value = fields[0];
		string optionID = fields[1];
		string fieldID = fields[2];

		// Only the option/field pairs 10/83, 10/102 and 12/100 set statusText, and this method
		// never logs it, so the text appears only in a later log call.
		switch (optionID)
		{
		case ("10"):
			switch (fieldID)
			{
			case ("83"):
				statusText = "Procitana vrednost 1 sa servera je: " + value + " , za optionID: " + optionID + " , za fieldID: " + fieldID;
				break;
			case ("102"):
				statusText = "Procitana vrednost 2 sa servera je: " + value + " , za optionID: " + optionID + " , za fieldID: " + fieldID;
				break;
			} // switch FieldID
			break; // switch OptionID 
		case ("12"):
			switch (fieldID)
			{
			case ("100"):
				statusText = value + " , optionID: " + optionID + " , fieldID: " + fieldID;
				break;
			} // switch FieldID
			break; //switch OptionID

		} // switch OptionID
		
		
	} //v2 ReturnedValueFromServer

	//Show Banner on author
	[Obsolete]
	public void ShowBanner(int ID)
	{
		// Unlike the string overload, this one does not log, and it calls showBanner with no
		// argument; the ID is not sent.
		statusText = "Kliknut je ShowBanner";
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					javaObject.Call("showBanner");
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // ShowBanner()

	//Get and Set OptionID
	[Obsolete]
	public void SetOptionID(int option_ID)
	{
		// SetOptionID and SetFieldID must both be called before the parameterless
		// GetValueFromServer, which reads both fields.
		optionID = option_ID.ToString();
	}
	
	//Get and Set FieldID
	[Obsolete]
	public void SetFieldID(int field_ID)
	{
		fieldID = field_ID.ToString();
	}

	[Obsolete]
	public void ShowVideoAd(int ID)
	{
	} // ShowVideoAd

	[Obsolete]
	public void IsVideoReady(int ID)
	{
		// Sets statusText without logging it; the ID is sent to the Java isVideoReady method as a
		// decimal string.
		statusText = "Kliknut je isVideoReady za ID " + ID.ToString();
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					javaObject.Call("isVideoReady", ID.ToString());
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // IsVideoReady()

	//Is Interstitial Ready
	[Obsolete]
	public void IsInterstitialReady(int ID)
	{
		statusText = "Kliknut je IsInterstitialReady za ID " + ID.ToString();
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// The Java method name here starts with a capital I, unlike the lower-case
					// names the other calls use.
					javaObject.Call("IsInterstitialReady", ID.ToString());
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // IsInterstitialReady()

	//v2 Get Value From Server - option and field ID
	[Obsolete]
	public void GetValueFromServerWithValues(int option_ID, int field_ID)
	{
		statusText = "Kliknut je GetValueFromServer sa optionID-jem: " + option_ID.ToString() + " , i fieldID-jem: " +field_ID.ToString();
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// Both IDs are sent as decimal strings, so 10 and 83 become "10" and "83".
					javaObject.Call("getValueFromServer", option_ID.ToString(), field_ID.ToString());
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try	
	} // GetValueFromServerWithValues()

	//Get Value From Server
	[Obsolete]
	public void GetValueFromServer()
	{
		// Reads the optionID and fieldID fields; if SetOptionID or SetFieldID was never called,
		// that field is null and this line throws NullReferenceException before the try begins.
		statusText = "Kliknut je GetValueFromServer sa optionID-jem: " + optionID.ToString() + " , i fieldID-jem: " +fieldID.ToString();
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					javaObject.Call("getValueFromServer", optionID.ToString(), fieldID.ToString());
				} // using
			} // using
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // GetValueFromServer()

	////Show Interstial - showInserstialAd
	[Obsolete]
	public void ShowZenvirixCMSInterstial(int ID)
	{
		statusText = "Kliknut je ShowInterstial/VideoAd sa ID-jem: " + ID.ToString();
		try
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// The ID goes out as a string, so 3 becomes "3".
					javaObject.Call("ShowZenvirixCMSInterstitial", ID.ToString());
				} // using - UnityPlayerActivity
			} // using - com.unity3d.player.UnityPlayer
		}
		catch
		{
			Logger("Error Contacting Android!");
		} // try
	} // ShowInterstitial()
    #endregion

    #region InApp

    /// <summary>
    /// Default text shown until PriceInApp receives a price for "unlockAll"; the value is kept on
    /// this component, not in PlayerPrefs.
    /// </summary>
    string unlockAllPrice = "4.99$";

    public void PriceInApp(string message)
    {
        // Split returns at least one element, even for an empty message; "unlockAll#1.99" sets the
        // price to "1.99", while "unlockAll" alone throws at parser[1].
        string[] parser = message.Split(new[] { "#" }, StringSplitOptions.None);
        if (parser.Length > 0 && parser[0] == "unlockAll")
        {
            unlockAllPrice = parser[1];
        }

        // The store text is refreshed even when the message names another product.
        SetPriceInAppText();
    }

    //Set price in menu store
    public void SetPriceInAppText()
    {
        // GameObject.Find matches the exact name and finds only active objects; the object must
        // carry a UI Text component, because a missing one makes GetComponent return null and the
        // assignment throw.
        GameObject goFind = GameObject.Find("IN App Holder IOS");
        if (goFind)
        {
            goFind.GetComponent<UnityEngine.UI.Text>().text = unlockAllPrice;
        }
    }

    public void InAppPurchased(string message)
    {
        Debug.Log("InAppPurchased: " + message);
        // For "unlockAll" the Restore button is hidden only when the RemoveAds key is already
        // stored; strings other than the two handled here are only logged.
        if (message == "unlockAll")
        {
            if (PlayerPrefs.HasKey("RemoveAds"))
            {
                if (GameObject.Find("Dugme Restore") != null)
                {
                    GameObject.Find("Dugme Restore").SetActive(false);
                }
            }
        }
        else if (message == "RemoveAds")
        {
			// PlayerPrefs is not saved explicitly here; Unity writes it to disk on a normal quit.
			PlayerPrefs.SetInt ("RemoveAds", 1);
            // Tells the native side to drop ads, then hides the current banner through the Android
            // bridge.
            ZenvirixCMSBinding.sendMessage("removeADs");
            HideBanner();

            // The RemoveAds button is hidden only when the "MENI prvi" object is also active in
            // the scene.
            if (GameObject.Find("MENI prvi") != null && GameObject.Find("Dugme RemoveAds") != null)
            {
                GameObject.Find("Dugme RemoveAds").SetActive(false);
            }
        }
    }


    public void ShowAd(string akcija)
    {
        // Goes through Instance, so it works on whichever ZenvirixCMS the lookup finds, not
        // necessarily this one.
        Instance.StartCMSAction(akcija);
    }

    //IAP
    public void Buy(string product)
    {
        // Restore and both purchases go through this one call, each with its own product string.
        ZenvirixInAppBinding.sendMessage(product);
    }
    public void BuyUnlockAll()
    {
        Buy("unlockAll");
    }
    public void BuyRemoveAds()
    {
        Buy("RemoveAds");
    }
    public void Restore()
    {
        Buy("Restore");
    }
    #endregion
}
