/*
 * Plays the game's sound effects and keeps the global mute setting. Start looks up one scene
 * object per effect by name and restores the mute state from the "Audio" preference, where 1 (the
 * default) means sound on and 0 means muted. toggleAudio flips that preference and saves it. The
 * effects are played through static methods, so callers need no reference to this component, but
 * the methods find their objects only after Start has run on an instance.
 */
using UnityEngine;

/// <summary>
/// Klasa za Audio efekte u igrici
/// </summary>

public class AudioManager : MonoBehaviour
{
    public GameObject audioOff;

    private static GameObject click;
    private static GameObject shutter;
    private static GameObject addMoney;
    private static GameObject buy;
    private static GameObject popout;
    
    void Start()
    {
        click = GameObject.Find("SoundClick");
        shutter = GameObject.Find("SoundShutter");
        buy = GameObject.Find("SoundBuy");
        addMoney = GameObject.Find("SoundAddMoney");
        popout = GameObject.Find("SoundPopout");

        // Muting goes through AudioListener.volume, which silences every source at once; audioOff
        // is the indicator shown while muted.
        if(PlayerPrefs.GetInt("Audio", 1) == 0)
        {
            AudioListener.volume = 0;
            audioOff.SetActive(true);
        }
        else
        {
            AudioListener.volume = 1;
            audioOff.SetActive(false);
        }
    }

    public void toggleAudio()
    {
        if (PlayerPrefs.GetInt("Audio", 1) == 0)
        {
            PlayerPrefs.SetInt("Audio", 1);
            PlayerPrefs.Save();
            AudioListener.volume = 1;
            audioOff.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("Audio", 0);
            PlayerPrefs.Save();
            AudioListener.volume = 0;
            audioOff.SetActive(true);
        }
    }
    
    public static void PlayClick()
    {
        // GameObject.Find returns null when no active object has that name, so a missing sound is
        // skipped silently; the same check guards each Play method.
        if (click != null && click.GetComponent<AudioSource>() != null)
        {
            click.GetComponent<AudioSource>().Play();
        }
    }

    public static void PlayShutter()
    {
        if (shutter != null && shutter.GetComponent<AudioSource>() != null)
        {
            shutter.GetComponent<AudioSource>().Play();
        }
    }

    public static void PlayBuy()
    {
        if (buy != null && buy.GetComponent<AudioSource>() != null)
        {
            buy.GetComponent<AudioSource>().Play();
        }
    }

    public static void PlayPopout()
    {
        if (popout != null && popout.GetComponent<AudioSource>() != null)
        {
            popout.GetComponent<AudioSource>().Play();
        }
    }

    public static void PlayAddMoney()
    {
        if (addMoney != null && addMoney.GetComponent<AudioSource>() != null)
        {
            addMoney.GetComponent<AudioSource>().Play();
        }
    }

    public void PlayThumbnail()
    {
        AudioManager.PlayClick();
    }
}
