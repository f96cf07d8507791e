/*
 * Recolors the price text of the lockable items in a fixed set of scroll lists to myTextColor.
 * SetColorToText walks named child paths under Canvas to each list's content, first the hairstyle
 * list under MainCustomGirl and then the dress-up lists under MainDressUp/GirlPanel, and passes
 * each one to SetColorInScroll. That method checks direct children only and sets the Text found at
 * LockItem/Cost/Text.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This class is controlling the text price color change.
/// </summary>
public class TextCenaChange : MonoBehaviour
{
    public Color myTextColor;

    /// <summary>
    /// Setting color to price text.
    /// </summary>
    public void SetColorToText()
    {
        ///<summary>
        ///Hairstyle price text.<para />
        ///Set color to all items in scroll.<para />
        ///</summary> 
        Transform panelHair = transform.FindChild("Canvas").FindChild("MainCustomGirl").FindChild("HairstylePanel");
        // No FindChild step here or below is checked for null, so a renamed or missing child
        // throws, and the lists after it keep their old color.
        Transform scrollHair = panelHair.FindChild("HairstyleScroll");
        scrollHair = scrollHair.FindChild("Scroll");
        scrollHair = scrollHair.FindChild("ContentHairstyles");

        SetColorInScroll(scrollHair);

        ///<summary>
        ///Dress up price text.<para />
        ///Set color to all items in scroll.<para />
        ///</summary>
        Transform panelDU = transform.FindChild("Canvas").FindChild("MainDressUp").FindChild("GirlPanel");

        // Each dress-up category sits at GirlPanel/category/scroll/content, and several categories
        // share the same inner names, so only the category level tells them apart.
        SetColorInScroll(panelDU.FindChild("BottomParts").FindChild("BottomScroll").FindChild("ContentBottom"));

        SetColorInScroll(panelDU.FindChild("Shoes").FindChild("ShoeScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("Dresses").FindChild("DresseScroller").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("TShirt").FindChild("TShirtParts").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("Belts").FindChild("DresseScroller").FindChild("ContentScoll"));

        SetColorInScroll(panelDU.FindChild("Necklace").FindChild("AccessoriesScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("Glasses").FindChild("GlassesScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("Purses").FindChild("PurseScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("Earings").FindChild("EaringsScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("HairAccessories").FindChild("AccessoriesScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("Bracelets").FindChild("AccessoriesScroll").FindChild("ContentScoll"));
        SetColorInScroll(panelDU.FindChild("HairAccessories3Front").FindChild("AccessoriesScroll").FindChild("ContentScoll"));

    }

    /// <summary>
    /// Sets the color in scroll.
    /// </summary>
    /// <param name="scroll">Scroll.</param>
    private void SetColorInScroll(Transform scroll)
    {
        foreach (Transform child in scroll)
        {
            // Only children whose names contain "Image" or "Hair" count as items, so "HairImage2"
            // qualifies and any other child is skipped.
            if ((child.name.Contains("Image")) || (child.name.Contains("Hair")))
            {
                Transform lockedImage = child.FindChild("LockItem");
                if (lockedImage != null)
                {
                    lockedImage.FindChild("Cost").FindChild("Text").GetComponent<Text>().color = myTextColor;
                }
                else
                {
                    // An item without LockItem is logged with its own name and the name of the
                    // content's parent, and the loop goes on to the next child.
                    Debug.LogError("Item " + child.name + " od dede " + child.parent.parent.name + ", nema LockItem");
                }
            }
        }
    }
}
