/*
 * Holds the price of each clothing category and the coin rewards, all set on the component, and
 * shows them in the UI. In Awake it publishes itself as the shared instance, writes the prices
 * into the text labels of each scroll panel, and writes the reward amounts into their labels.
 * GetPrice later maps a panel name to its price for purchases. The label loop and GetPrice key on
 * the same panel names, so a renamed panel loses its price in both places.
 */
using UnityEngine;
using UnityEngine.UI;

public class CenaManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; CoinsManager reads startingCoins through it in its own Start, which relies on
    /// this Awake having run first.
    /// </summary>
    public static CenaManager instance;

    public int shoes;
    public int bottom;
    public int tshirt;
    public int dresses;
    public int necklace;
    public int hairstyle;
    public int makeUp;
    public int bracelets;
    public int belts;
    public int earings;
    public int glasses;
    public int hairAcces;
    public int purses;
    public int veil;
    
    //Scrolls
    public GameObject[] scrolls;

    //Coins
    public int startingCoins;
    //Daily rewards
    public int rewardVisit;
    public int rewardDownload;
    public int rewardFacebook;
    public Text visitText;
    public Text downloadText;
    public Text facebookText;

	// Use this for initialization
	void Awake ()
    {
        instance = this;
        SetPriceInScrolls();
        SetRewards();
	}

    /// <summary>
    /// Shows the three extra reward amounts that CoinsManager pays in visitPageReward,
    /// downloadInstallReward and fbLoginReward.
    /// </summary>
    void SetRewards()
    {
        visitText.text = rewardVisit.ToString();
        downloadText.text = rewardDownload.ToString();
        facebookText.text = rewardFacebook.ToString();
    }

    /// <summary>
    /// Every Text under a panel, inactive ones included, gets that panel's price, so each item
    /// label in the "Shoes" panel shows shoes. Panels whose names are not listed keep their label
    /// text.
    /// </summary>
    void SetPriceInScrolls()
    {
        for(int i=0;i<scrolls.Length;i++)
        {
            Text[] texts = scrolls[i].GetComponentsInChildren<Text>(true);

            if(texts != null)
            {
                for (int j = 0; j < texts.Length; j++)
                {
                    switch (scrolls[i].name)
                    {
                        case "HairstylePanel":
                            texts[j].text = hairstyle.ToString();
                            break;
                        case "BottomParts":
                            texts[j].text = bottom.ToString();
                            break;
                        case "Shoes":
                            texts[j].text = shoes.ToString();
                            break;
                        case "Dresses":
                            texts[j].text = dresses.ToString();
                            break;
                        case "Belts":
                            texts[j].text = belts.ToString();
                            break;
                        case "TShirt":
                            texts[j].text = tshirt.ToString();
                            break;
                        case "Necklace":
                            texts[j].text = necklace.ToString();
                            break;
                        case "Glasses":
                            texts[j].text = glasses.ToString();
                            break;
                        case "Purses":
                            texts[j].text = purses.ToString();
                            break;
                        case "Earings":
                            texts[j].text = earings.ToString();
                            break;
                        case "HairAccessories":
                            texts[j].text = hairAcces.ToString();
                            break;
                        case "Bracelets":
                            texts[j].text = bracelets.ToString();
                            break;
                        // This panel shares the hairAcces price with "HairAccessories".
                        case "HairAccessories3Front":
                            texts[j].text = hairAcces.ToString();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any name not listed, string.Empty included, falls to the default and returns makeUp;
    /// CoinsManager relies on this by passing string.Empty when it prices make-up.
    /// </summary>
    public int GetPrice(string objName)
    {
        switch(objName)
        {
            case "HairstylePanel":
                return hairstyle;
            case "BottomParts":
                return bottom;
            case "Shoes":
                return shoes;
            case "Dresses":
                return dresses;
            case "Belts":
                return belts;
            case "TShirt":
                return tshirt;
            case "Necklace":
                return necklace;
            case "Glasses":
                return glasses;
            case "Purses":
                return purses;
            case "Earings":
                return earings;
            case "HairAccessories":
                return hairAcces;
            case "Bracelets":
                return bracelets;
            case "HairAccessories3Front":
                return hairAcces;
            default:
                return makeUp;
        }
    }
}
