using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

/// <summary>
/// Shows one screen at a time and opens and closes the popups. A move between screens passes
/// through the black screen; the navigation button names the screen it leads to.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager instance;

    public Menu CurrentMenu;

    private Menu nextMenu;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ShowMenu(CurrentMenu);
    }

    /// <summary>
    /// Called by a navigation button: the screen shown once the black screen has faded.
    /// </summary>
    public void SetNextMenu(Menu menu)
    {
        nextMenu = menu;
    }

    public void ShowMenu(Menu menu)
    {
        if (CurrentMenu != null)
        {
            CurrentMenu.IsOpen = false;
        }
        CurrentMenu = menu;
        CurrentMenu.IsOpen = true;

        if (nextMenu != null && nextMenu != menu)
        {
            StartCoroutine(ShowNextMenu());
        }
    }

    IEnumerator ShowNextMenu()
    {
        yield return new WaitForSeconds(1.1f);
        Menu menu = nextMenu;
        nextMenu = null;
        ShowMenu(menu);
    }

    /// <summary>
    /// Shows the thumbnail of each saved slot (Save1..Save5) and hides the slots not saved.
    /// </summary>
    public void ShowLoadMenu(Menu load)
    {
        for (int i = 1; i <= 5; i++)
        {
            GameObject slot = load.transform.Find("Save" + i).gameObject;
            string png = Path.Combine(Application.persistentDataPath, "Save" + i + ".png");
            bool saved = PlayerPrefs.GetInt("Save" + i, 0) == 1 && File.Exists(png);
            if (saved)
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(File.ReadAllBytes(png));
                slot.GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
            }
            slot.SetActive(saved);
        }
        ShowMenu(load);
    }

    public void PlayOpenInAnimation(Animator animator)
    {
        animator.SetBool("IsOpen", true);
        AudioManager.PlayPopout();
    }

    public void PlayStopInAnimation(Animator animator)
    {
        animator.SetBool("IsOpen", false);
    }

    /// <summary>
    /// The screen is about to change: every open chooser and popup on it is closed.
    /// </summary>
    public void PlayStopAnimationChangeMenu()
    {
        foreach (Animator animator in CurrentMenu.GetComponentsInChildren<Animator>())
        {
            if (animator.gameObject != CurrentMenu.gameObject)
            {
                animator.SetBool("IsOpen", false);
            }
        }
    }
}
