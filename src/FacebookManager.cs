/*
 * Initializes the Facebook SDK, grants a one-time login reward remembered by a PlayerPrefs key,
 * and shares a saved temp.png image. PostImage logs in with publish permission, afterLogin uploads
 * the image with the caption stored by SetDescription, and afterPost shows the result through the
 * Android activity.
 */
using UnityEngine;
using Facebook;
using System.IO;
using UnityEngine.UI;

public class FacebookManager : MonoBehaviour {

	public GameObject fbLoginButton;
	public Text description;

	private string imageDescription;

	private void Start()
	{
		FB.Init(SetInit, OnHideUnity);
		// Only the key's presence matters, not its value; it hides the reward button on later
		// launches.
		if(PlayerPrefs.HasKey("FBLogged"))
		{
			fbLoginButton.SetActive(false);
		}
	}

	public void LogInToFacebook()
	{
		FB.Login(string.Empty, afterLoginReward);
	}

	void afterLoginReward(FBResult r)
	{
		if(FB.IsLoggedIn)
		{
			CoinsManager.instance.fbLoginReward();
			PlayerPrefs.SetString("FBLogged", string.Empty);
			PlayerPrefs.Save();
			fbLoginButton.SetActive(false);
		}
		else
		{
			Debug.Log("User cancelled login");
		}
	}

	void SetInit()
	{
		enabled = true;

		if(FB.IsLoggedIn)
		{
			Debug.Log("Already logged in");
		}
	}

	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("OnHideUnity");
		if(!isGameShown)
		{
			// Freezes time-scaled updates while the SDK covers the game.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	public void PostImage()
	{
		FB.Login("publish_actions", afterLogin);
	}

	void afterLogin(FBResult r)
	{
		// A cancelled or failed login posts nothing and keeps the caption.
		if(!FB.IsLoggedIn)
		{
			return;
		}
		// Throws if temp.png has not yet been saved to persistentDataPath.
		byte[] imageBytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath,"temp.png"));
		
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddField("message", imageDescription);
		wwwForm.AddBinaryData("image", imageBytes, "DressUp2D.png");
		
		FB.API("me/photos", Facebook.HttpMethod.POST, afterPost, wwwForm);
		// The caption is cleared as soon as the request is sent, before afterPost knows whether it
		// succeeded.
		description.text = string.Empty;
		imageDescription = string.Empty;
	}

	void afterPost(FBResult result)
	{
		string message = string.Empty;
		if(result.Error == null)
		{
			message = "Image posted!!!";
		}
		else
		{
			message =  result.Error.ToString();
		}
		using(AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				obj.Call("ShowAlert", new object[]{message});
			}
		}
	}

	public void ShareTo(string function)
	{
		switch (function)
		{
		case "ShareToFacebook":
			PostImage();
			break;
		case "ShareToInstagram":
		case "ShareToTwitter":
			Debug.Log("ShareTo: " + function);
			using(AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject objActivity = cls.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// The case name itself is the Java method called on the activity; any other
					// name matches no case and does nothing.
					objActivity.Call(function, Application.persistentDataPath  + "/temp.png", "Dress Up 2D");
				}
			}
			break;
		}
	}

	public void SetDescription()
	{
		// afterLogin reads this field, not the Text, so it must be set before posting.
		imageDescription = description.text;
	}
}
