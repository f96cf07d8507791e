/*
 * Keeps the player's coin balance and runs the buy dialog and the daily reward streak. The balance
 * lives in curCoins and is saved under the "Coins" preference on every change, while Update moves
 * the shown number toward it each frame. A purchase starts in buyFromScrollEnd or askForBuyAll,
 * which fill the dialog preview and store the item name, color, price and scroll data in fields.
 * buyItem or cancelBuy then reads those fields, so either must follow an open call. After either
 * choice, the navigation action recorded in GameManager.current is resumed and reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{
    public int speedOfCoinsChanging;
    public Text text;

    /// <summary>
    /// Coins granted by addReward, chosen by checkForDailyReward; it stays 0 when no daily reward
    /// is due.
    /// </summary>
    private int reward;
    public Animator animator;
    public Animator animatorBuyDressUp;
    public Image buyDressUp;
    public Image buyBackShoes;
    public Text buyValue;
    public GameObject Day1;
    public GameObject Day2;
    public GameObject Day3;
    public GameObject Day4;
    public GameObject Day5;

    [HideInInspector]
    public int curCoins;
    /// <summary>
    /// Price of the item in the open buy dialog; it is set by buyFromScrollEnd or, for make-up, by
    /// askForBuyAll, and charged by buyItem.
    /// </summary>
    private int value;

    public static CoinsManager instance;
    private MenuManager mm;

    private string itemName;
    private string color;

    /// <summary>
    /// Scroll item waiting for purchase; an empty objName means none is pending.
    /// </summary>
    private MyType dataToBuy;

    private GameObject currentDay;

    public int rewardDay1;
    public int rewardDay2;
    public int rewardDay3;
    public int rewardDay4;
    public int rewardDay5;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start ()
    {
        dataToBuy = new MyType();

        mm = MenuManager.instance;
        // The default applies only before a balance has been saved; CenaManager's Awake must
        // already have set its instance.
        curCoins = PlayerPrefs.GetInt("Coins", CenaManager.instance.startingCoins);
        // The label starts at the real balance, so Update has nothing to animate at launch; Update
        // also parses this text, so it must always hold a whole number.
        text.text = curCoins.ToString();

        this.reward = 0;
        this.value = 0;

        checkForDailyReward();
    }
	
	// Update is called once per frame
	void Update ()
    {   
	    // Moves the label one step toward curCoins and clamps any overshoot. Counting up adds
	    // speed × deltaTime plus 1, so the label rises at least one coin per frame: with 100
	    // shown, speed 50 and a 0.016 s frame, 100 + 0.8 + 1 = 101.8, truncated to 101. Counting
	    // down has no +1: 100 − 0.8 = 99.2, truncated to 99.
	    if(int.Parse(text.text) != curCoins)
        {
            if (int.Parse(text.text) < curCoins)
            {
                text.text = ((int)(int.Parse(text.text) + this.speedOfCoinsChanging * Time.deltaTime+1)).ToString();

                if(int.Parse(text.text) > curCoins)
                {
                    text.text = curCoins.ToString();
                }
            }
            else if(int.Parse(text.text) > curCoins)
            {
                text.text = ((int)(int.Parse(text.text) - this.speedOfCoinsChanging * Time.deltaTime)).ToString();

                if (int.Parse(text.text) < curCoins)
                {
                    text.text = curCoins.ToString();
                }
            }
        }
	}

    /// <summary>
    /// Opens the buy dialog for an item. Names starting with "Ui_face" are make-up: the preview
    /// shows the make-up preview sprite with its three nested layers cleared, and the price comes
    /// from GetPrice(string.Empty), which returns the make-up price. For other items the preview
    /// and value must already be set, as buyFromScrollEnd does before calling here.
    /// </summary>
    public void askForBuyAll(string name, string color)
    {
        itemName = name;
        this.color = color;

        if (itemName.StartsWith("Ui_face"))
        {

            buyDressUp.sprite = ObjectContainer.instance.makeUpContainerPreview.GetComponent<Image>().sprite;
            buyDressUp.color = Color.white;
            GameObject t = buyDressUp.transform.Find("Image").gameObject;
            t.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
            t = t.transform.Find("Image").gameObject;
            t.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
            t = t.transform.Find("Image").gameObject;
            t.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;

            buyValue.text = CenaManager.instance.GetPrice(string.Empty).ToString();
            value = CenaManager.instance.GetPrice(string.Empty);
        }

        mm.PlayOpenInAnimation(animatorBuyDressUp);

    }

    /// <summary>
    /// Opens the buy dialog for an item picked from a scroll. With a non-empty objName it copies
    /// the item's image into the preview: first the top image, then up to three nested children
    /// named "Image", each with its sprite and color. Any preview layer with no matching source is
    /// cleared to the blank sprite. The price is looked up by objName, so an empty objName is
    /// priced as make-up.
    /// </summary>
    public void buyFromScrollEnd(MyType data)
    {
        dataToBuy = data;

        if (data.objName != string.Empty)
        {
            // Shoes and the veil show a back image, taken from their back strip's current position.
            if (data.objName == "Shoes" || data.objName == "HairAccessories3Front")
            {
                Image back = null;
                switch (data.objName)
                {
                    case "Shoes":
                        back = ShoesBackground.instance.getBackImage();
                        break;
                    case "HairAccessories3Front":
                        back = ClothesBackground.instance.getBackImage();
                        break;
                    default:
                        break;
                }

                buyBackShoes.sprite = back.sprite;
                buyBackShoes.color = back.color;
            }
            else
            {
                // For other items only the sprite is set to the blank one; the color is left as it
                // was.
                buyBackShoes.sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
            }

            buyDressUp.sprite = data.image.sprite;
            buyDressUp.color = data.image.color;

            if(data.image.transform.Find("Image") != null)
            {
                GameObject t1, t2;
                t1 = data.image.transform.Find("Image").gameObject;
                t2 = buyDressUp.transform.Find("Image").gameObject;
                t2.GetComponent<Image>().sprite = t1.GetComponent<Image>().sprite;
                t2.GetComponent<Image>().color = t1.GetComponent<Image>().color;

                if (t1.transform.Find("Image") != null)
                {
                    t1 = t1.transform.Find("Image").gameObject;
                    t2 = buyDressUp.transform.Find("Image").gameObject;
                    t2 = t2.transform.Find("Image").gameObject;
                    t2.GetComponent<Image>().sprite = t1.GetComponent<Image>().sprite;
                    t2.GetComponent<Image>().color = t1.GetComponent<Image>().color;
                    Debug.Log(t1.GetComponent<Image>().sprite.name);
                    if (t1.transform.Find("Image") != null)
                    {
                        t1 = t1.transform.Find("Image").gameObject;
                        t2 = buyDressUp.transform.Find("Image").gameObject;
                        t2 = t2.transform.Find("Image").gameObject;
                        t2 = t2.transform.Find("Image").gameObject;
                        t2.GetComponent<Image>().sprite = t1.GetComponent<Image>().sprite;
                        t2.GetComponent<Image>().color = t1.GetComponent<Image>().color;
                    }
                    else
                    {
                        t2 = buyDressUp.transform.Find("Image").gameObject;
                        t2 = t2.transform.Find("Image").gameObject;
                        t2 = t2.transform.Find("Image").gameObject;
                        t2.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
                    }
                }
                else
                {
                    t2 = buyDressUp.transform.Find("Image").gameObject;
                    t2 = t2.transform.Find("Image").gameObject;
                    t2.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
                    t2 = t2.transform.Find("Image").gameObject;
                    t2.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
                }
            }
            else
            {
                GameObject t2 = buyDressUp.transform.Find("Image").gameObject;
                t2.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
                t2 = t2.transform.Find("Image").gameObject;
                t2.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
                t2 = t2.transform.Find("Image").gameObject;
                t2.GetComponent<Image>().sprite = ObjectContainer.instance.clearDressUp.GetComponent<Image>().sprite;
            }

        }

        buyValue.text = CenaManager.instance.GetPrice(data.objName).ToString();

        value = CenaManager.instance.GetPrice(data.objName);

        // Hands on to askForBuyAll to store the name and color and open the dialog; for a make-up
        // name it also replaces the preview and price set above.
        askForBuyAll(data.itemName, data.color);
    }

    /// <summary>
    /// Completes the purchase in the open dialog if the balance covers value; a balance equal to
    /// the price is enough and leaves 0. Ownership is recorded as a preference key made of the item
    /// name, a space and the color, with an empty value: item "Ui_face2" in color "red" gives the
    /// key "Ui_face2 red".
    /// </summary>
    public void buyItem()
    {
        if (curCoins >= value)
        {
            AudioManager.PlayBuy();

            PlayerPrefs.SetString(itemName + " " + color, string.Empty);
            Debug.Log(itemName + " " + color);
            // The displayed count follows in Update, counting down to the new balance.
            curCoins -= value;
            PlayerPrefs.SetInt("Coins", curCoins);
            PlayerPrefs.Save();

            if (itemName.StartsWith("Ui_face"))
            {
                // When askToBuy is set, the previewed make-up is made real and the preview
                // cleared; in either case the flag is reset and the make-up locks are checked
                // again.
                if (GameManager.instance.askToBuy)
                {
                    GameManager.instance.setMakeUpReal();
                    GameManager.instance.clearMakeUpPreview();
                }

                GameManager.instance.askToBuy = false;
                GameManager.instance.checkMakeUpLock();
            }

            if(dataToBuy.objName != string.Empty)
            {
                GameManager.instance.checkDataForBuy(dataToBuy);
                // Clearing objName marks that no scroll item is pending, so a later make-up
                // purchase does not run checkDataForBuy on the old item again.
                dataToBuy.objName = string.Empty;
            }

            // Resumes the action that was waiting on this dialog, recorded in GameManager.current,
            // by calling its handler with false, then sets current to closed so the action runs
            // once. The same switch ends cancelBuy and the branch for too few coins.
            switch (GameManager.instance.current)
            {
                case Buttons.load:
                    GameManager.instance.loadClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                case Buttons.nextmain:
                    GameManager.instance.nextMainClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                case Buttons.backdressup:
                    GameManager.instance.backDressUpClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                case Buttons.nextdressup:
                    GameManager.instance.nextDressUpClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Too few coins: nothing is charged or saved, and only a click sound plays.
            AudioManager.PlayClick();

            if (itemName.StartsWith("Ui_face"))
            {
                // A shown make-up preview is removed; without one, the make-up locks are checked
                // again.
                if (GameManager.instance.askToBuy)
                {
                    GameManager.instance.clearMakeUpPreview();
                    GameManager.instance.askToBuy = false;
                }
                else
                {
                    GameManager.instance.checkMakeUpLock();
                }
            }

            // Nothing was bought, so no scroll item stays pending for the next dialog.
            dataToBuy.objName = string.Empty;

            switch (GameManager.instance.current)
            {
                case Buttons.load:
                    GameManager.instance.loadClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                case Buttons.nextmain:
                    GameManager.instance.nextMainClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                case Buttons.backdressup:
                    GameManager.instance.backDressUpClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                case Buttons.nextdressup:
                    GameManager.instance.nextDressUpClicked(false);
                    GameManager.instance.current = Buttons.closed;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Closes the dialog without buying: it drops any make-up preview and the pending scroll item,
    /// then resumes the waiting action the same way buyItem does.
    /// </summary>
    public void cancelBuy()
    {
        AudioManager.PlayClick();

        if (itemName.StartsWith("Ui_face"))
        {
            if (GameManager.instance.askToBuy)
            {
                GameManager.instance.clearMakeUpPreview();
            }

            GameManager.instance.askToBuy = false;
        }

        if (dataToBuy.objName != string.Empty)
        {
            
            dataToBuy.objName = string.Empty;
        }

        switch (GameManager.instance.current)
        {
            case Buttons.load:
                GameManager.instance.loadClicked(false);
                GameManager.instance.current = Buttons.closed;
                break;
            case Buttons.nextmain:
                GameManager.instance.nextMainClicked(false);
                GameManager.instance.current = Buttons.closed;
                break;
            case Buttons.backdressup:
                GameManager.instance.backDressUpClicked(false);
                GameManager.instance.current = Buttons.closed;
                break;
            case Buttons.nextdressup:
                GameManager.instance.nextDressUpClicked(false);
                GameManager.instance.current = Buttons.closed;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Decides the daily reward from the time saved under "Reward" and the streak day saved under
    /// "Day", which holds the day to award next. Each award saves the current time, moves Day
    /// forward and opens the reward dialog; addReward pays the coins later. Less than 24 hours
    /// since the last award gives nothing and calls lastDesign directly, which addReward otherwise
    /// calls after paying.
    /// </summary>
    public void checkForDailyReward()
    {
        // First run: award day 1 and store 2 as the next day.
        if (!PlayerPrefs.HasKey("Reward"))
        {
            System.DateTime now = System.DateTime.Now;
            PlayerPrefs.SetString("Reward", now.ToString());
            PlayerPrefs.SetInt("Day", 2);
            PlayerPrefs.Save();
            reward = rewardDay1;
            mm.PlayOpenInAnimation(animator);
            currentDay = Day1;
        }
        else
        {
            // The time is written with DateTime.ToString and read back with DateTime.Parse, both
            // in the current culture's format.
            System.DateTime timeStored = System.DateTime.Parse(PlayerPrefs.GetString("Reward"));
            System.TimeSpan timeDifference = System.DateTime.Now - timeStored;

            if (timeDifference.TotalHours >= 24)
            {
                // From 24 up to 48 hours the streak holds: a stored Day of 3 at 30 hours awards
                // rewardDay3, shows Day3 and saves 4, and day 5 wraps back to 1.
                if (timeDifference.TotalHours < 48)
                {
                    System.DateTime now = System.DateTime.Now;
                    PlayerPrefs.SetString("Reward", now.ToString());
                    int tempDay = PlayerPrefs.GetInt("Day");
                    switch (tempDay)
                    {
                        case 1:
                            PlayerPrefs.SetInt("Day", 2);
                            PlayerPrefs.Save();
                            reward = rewardDay1;
                            mm.PlayOpenInAnimation(animator);
                            currentDay = Day1;
                            break;
                        case 2:
                            PlayerPrefs.SetInt("Day", 3);
                            PlayerPrefs.Save();
                            reward = rewardDay2;
                            mm.PlayOpenInAnimation(animator);
                            currentDay = Day2;
                            break;
                        case 3:
                            PlayerPrefs.SetInt("Day", 4);
                            PlayerPrefs.Save();
                            reward = rewardDay3;
                            mm.PlayOpenInAnimation(animator);
                            currentDay = Day3;
                            break;
                        case 4:
                            PlayerPrefs.SetInt("Day", 5);
                            PlayerPrefs.Save();
                            reward = rewardDay4;
                            mm.PlayOpenInAnimation(animator);
                            currentDay = Day4;
                            break;
                        case 5:
                            PlayerPrefs.SetInt("Day", 1);
                            PlayerPrefs.Save();
                            reward = rewardDay5;
                            mm.PlayOpenInAnimation(animator);
                            currentDay = Day5;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                GirlClass.instance.lastDesign();
            }

            // 48 hours or more breaks the streak, so it restarts at day 1 exactly as on first run.
            if (timeDifference.TotalHours >= 48)
            {
                System.DateTime now = System.DateTime.Now;
                PlayerPrefs.SetString("Reward", now.ToString());
                PlayerPrefs.SetInt("Day", 2);
                PlayerPrefs.Save();
                currentDay = Day1;
                reward = rewardDay1;
                mm.PlayOpenInAnimation(animator);
            }
        }
    }

    /// <summary>
    /// Pays the reward chosen by checkForDailyReward and saves the balance before calling
    /// lastDesign.
    /// </summary>
    public void addReward()
    {
        AudioManager.PlayAddMoney();

        curCoins += this.reward;
        PlayerPrefs.SetInt("Coins", curCoins);
        PlayerPrefs.Save();
        GirlClass.instance.lastDesign();
    }

    /// <summary>
    /// Needs checkForDailyReward to have chosen a day first.
    /// </summary>
    public void PlayDay()
    {
        currentDay.SetActive(true);
    }

    /// <summary>
    /// Each of the three extra rewards adds its CenaManager amount and saves the balance right
    /// away.
    /// </summary>
    public void visitPageReward()
    {
        AudioManager.PlayAddMoney();

        curCoins += CenaManager.instance.rewardVisit;
        PlayerPrefs.SetInt("Coins", curCoins);
        PlayerPrefs.Save();
    }

    public void downloadInstallReward()
    {
        AudioManager.PlayAddMoney();

        curCoins += CenaManager.instance.rewardDownload;
        PlayerPrefs.SetInt("Coins", curCoins);
        PlayerPrefs.Save();
    }

    public void fbLoginReward()
    {
        AudioManager.PlayAddMoney();

        curCoins += CenaManager.instance.rewardFacebook;
        PlayerPrefs.SetInt("Coins", curCoins);
        PlayerPrefs.Save();
    }
}
