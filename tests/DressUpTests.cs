/*
 * Drives the dress-up screen through GameTest's helpers: Start seeds PlayerPrefs, Go moves on a
 * screen and waits out the fade, and Open and Pick tap a chooser strip along and close it with its
 * category button. The checks read the strips' scroll offsets, the lock buttons, the buy dialog
 * and the sprite names on the girl's slot containers and their nested Image layers. Owned items
 * are seeded as keys of sprite name plus the white colour FFFFFFFF, the same key a buy writes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTests : GameTest
{
    /// <summary>
    /// Items sit 200 units apart, so item n (child ImageN) is centred when this reads -200 × (n -
    /// 1); Image3, for example, is centred at -400.
    /// </summary>
    float ContentX(string strip) { return scene.strips[strip].scrollContent.GetComponent<RectTransform>().anchoredPosition.x; }

    [Fact]
    public void ChoosingAnItemSnapsTheStripAndOnlyTheCentredLockIsUsable()
    {
        Start();
        Go("Next");
        scene.Click("ShoesButton");
        // Opening the shoes chooser hides the worn shoes slot while its strip is shown.
        Assert.False(scene.oc.shoesContainerDressUp.activeSelf);
        Assert.True(scene.strips["Shoes"].gameObject.activeSelf);
        // Waits the same 1.2 s that Open allows for the strip to open before the first tap.
        scene.Wait(1.2f);
        // A tap in the right half (x 900) moves the strip on one item, from 0 to -200, centring
        // Image2.
        scene.Tap(900, 960);
        scene.Wait(1f);
        // A one-unit band around -200 allows for float error in the snap.
        Assert.InRange(ContentX("Shoes"), -201, -199);
        // Image3's lock shows because the sneaker is not owned, but it cannot be clicked while
        // Image3 is off centre.
        Button sneakerLock = scene.strips["Shoes"].scrollContent.transform.Find("Image3/LockItem").GetComponent<Button>();
        Assert.True(sneakerLock.gameObject.activeSelf);
        Assert.False(sneakerLock.interactable);

        // A -260 drag passes one item and snaps to the next whole step, -400, which centres Image3
        // and makes its lock usable.
        scene.Drag("Shoes", -260);
        scene.Wait(1f);
        Assert.InRange(ContentX("Shoes"), -401, -399);
        Assert.True(sneakerLock.interactable);
        // A tap at x 100, in the left half, moves back one item to -200.
        scene.Tap(100, 960);
        scene.Wait(1f);
        Assert.InRange(ContentX("Shoes"), -201, -199);

        // The off-centre lock opens no buy dialog; once a -200 drag centres Image3, the same click
        // opens it with the sneaker shown.
        scene.Click("Image3/LockItem");
        Assert.False(scene.oc.buyPanelDressUp.activeSelf);
        scene.Drag("Shoes", -200);
        scene.Wait(1f);
        scene.Click("Image3/LockItem");
        Assert.True(scene.oc.buyPanelDressUp.activeSelf);
        Assert.Equal("sneaker", SpriteOf(scene.coins.buyDressUp.gameObject));
    }

    [Fact]
    public void SwitchingCategoryCommitsThePreviousItemAndCancelAppliesNothing()
    {
        // The chain is owned, so one tap wears it with no buy dialog.
        Start(() => Own("chain"));
        Go("Next");
        Open("NecklacesButton", 1);
        // Opening another category closes the necklace strip and commits the chain, whose pendant
        // layer appears on the necklace slot.
        scene.Click("DressesButton");
        Assert.False(scene.strips["Necklace"].gameObject.activeSelf);
        Assert.True(scene.oc.necklaceContainerDressUp.activeSelf);
        Assert.Equal("chain_pendant", SpriteOf(scene.oc.necklaceContainerDressUp, "Image"));

        scene.Wait(1.2f);
        scene.Tap(900, 960);
        scene.Wait(1f);
        // One tap centred the unowned second dress; Cancel closes the strip with no buy dialog,
        // leaves the dress slot blank and keeps the top and bottom slots shown.
        scene.Click("CancelScrollDressUp");
        Assert.False(scene.oc.buyPanelDressUp.activeSelf);
        Assert.Equal("clear_texture", SpriteOf(scene.oc.dressesContainerDressUp));
        Assert.True(scene.oc.tshirtContainerDressUp.activeSelf);
        Assert.True(scene.oc.bottomPartsContainerDressUp.activeSelf);
    }

    [Fact]
    public void CancelOnAnOwnedItemLeavesTheNextLockedItemItsBuyDialog()
    {
        Start();
        Go("Next");
        Open("DressesButton");
        // Cancelling on the first dress must not stop a later pick of the locked second dress from
        // asking 50 coins for it.
        scene.Click("CancelScrollDressUp");
        scene.Wait(1.2f);
        Pick("DressesButton", 1);
        Assert.True(scene.oc.buyPanelDressUp.activeSelf);
        Assert.Equal("dress_red", SpriteOf(scene.coins.buyDressUp.gameObject));
        Assert.Equal("50", scene.coins.buyValue.text);
    }

    [Fact]
    public void DressAndSeparatesExcludeEachOtherWithAllTheirLayers()
    {
        // dress_red and jeans are owned, so the picks below wear them with no buy dialog.
        Start(() => Own("dress_red", "jeans"));
        Go("Next");
        Pick("TShirtButton");
        Pick("BottomButton", 1);
        Assert.Equal("jeans_belt", SpriteOf(scene.oc.bottomPartsContainerDressUp, "Image"));
        // Wearing the dress blanks both the base sprite and the first layer of the top and bottom
        // slots.
        Pick("DressesButton", 1);
        Assert.Equal("dress_red", SpriteOf(scene.oc.dressesContainerDressUp));
        Assert.Equal("dress_red_lace", SpriteOf(scene.oc.dressesContainerDressUp, "Image"));
        Assert.Equal("dress_red_bow", SpriteOf(scene.oc.dressesContainerDressUp, "Image/Image"));
        foreach (GameObject slot in new[] { scene.oc.tshirtContainerDressUp, scene.oc.bottomPartsContainerDressUp })
        {
            Assert.Equal("clear_texture", SpriteOf(slot));
            Assert.Equal("clear_texture", SpriteOf(slot, "Image"));
        }

        // Wearing a top again blanks all three levels of the dress: the base, Image and
        // Image/Image.
        Pick("TShirtButton");
        Assert.Equal("top_white", SpriteOf(scene.oc.tshirtContainerDressUp));
        foreach (string layer in new[] { null, "Image", "Image/Image" })
            Assert.Equal("clear_texture", SpriteOf(scene.oc.dressesContainerDressUp, layer));
    }

    [Fact]
    public void LayersMissingInTheNewItemAreBlanked()
    {
        // Both bags are owned, and 1000 coins cover the belt bought below.
        Start(() => { Own("tote", "bag"); PlayerPrefs.SetInt("Coins", 1000); });
        Go("Next");
        Pick("PursesButton", 2);
        Assert.Equal("tote_tag", SpriteOf(scene.oc.pursesContainerDressUp, "Image/Image/Image"));
        // The bag has a charm on the second layer but no third, so the tote's tag there is
        // replaced by clear_texture.
        Pick("PursesButton", 1);
        Assert.Equal("bag_charm", SpriteOf(scene.oc.pursesContainerDressUp, "Image/Image"));
        Assert.Equal("clear_texture", SpriteOf(scene.oc.pursesContainerDressUp, "Image/Image/Image"));
        Pick("BeltsButton", 1);
        scene.Click("Buy");
        // The first belt has neither extra layer, so both layers left by the bought belt come out
        // blank.
        Pick("BeltsButton");
        Assert.Equal("belt_thin", SpriteOf(scene.oc.beltsContainerDressUp));
        Assert.Equal("clear_texture", SpriteOf(scene.oc.beltsContainerDressUp, "Image"));
        Assert.Equal("clear_texture", SpriteOf(scene.oc.beltsContainerDressUp, "Image/Image"));
    }

    [Fact]
    public void ShoesAndVeilTakeTheirBackPartsFromTheirBackStrips()
    {
        Start(() => Own("sneaker"));
        Go("Next");
        // Two taps centre the owned sneaker, and its back part goes to the separate back
        // container, which is shown.
        Pick("ShoesButton", 2);
        Assert.Equal("sneaker_back", SpriteOf(scene.oc.shoesContainerBackDressUp));
        Assert.True(scene.oc.shoesContainerBackDressUp.activeSelf);

        Pick("VeilButton", 1);
        // The buy dialog for the unowned long veil previews its back part on buyBackShoes.
        Assert.Equal("veil_long_back", SpriteOf(scene.coins.buyBackShoes.gameObject));
        scene.Click("Buy");
        Assert.Equal("veil_long", SpriteOf(scene.oc.hairAccessories3FrontContainerDressUp));
        Assert.Equal("veil_long_back", SpriteOf(scene.oc.hairAccessories3BackContainerDressUp));
        // The first veil swaps in its own back part and keeps the back container shown.
        Pick("VeilButton");
        Assert.True(scene.oc.hairAccessories3BackContainerDressUp.activeSelf);
        Assert.Equal("veil_short_back", SpriteOf(scene.oc.hairAccessories3BackContainerDressUp));
    }

    /// <summary>
    /// Cases: 100 coins cover the price of 50, so Buy leaves 50; 20 coins do not, so nothing
    /// changes; Cancel with 100 changes nothing.
    /// </summary>
    [Theory]
    [InlineData(100, "Buy", true)]
    [InlineData(20, "Buy", false)]
    [InlineData(100, "Cancel", false)]
    public void BuyingTakesThePriceOnlyWhenCoinsCoverItAndNotOnCancel(int coins, string button, bool bought)
    {
        Start(() => PlayerPrefs.SetInt("Coins", coins));
        Go("Next");
        Pick("DressesButton", 1);
        Assert.Equal("50", scene.coins.buyValue.text);
        scene.Click(button);
        Assert.Equal(bought ? coins - 50 : coins, PlayerPrefs.GetInt("Coins"));
        // A buy records ownership under the key that Own also writes.
        Assert.Equal(bought, PlayerPrefs.HasKey("dress_red FFFFFFFF"));
        Assert.Equal(bought ? "dress_red" : "clear_texture", SpriteOf(scene.oc.dressesContainerDressUp));
        // Reopening the chooser at the second dress shows its lock only if the dress was not
        // bought.
        Open("DressesButton", 1);
        Assert.Equal(!bought, scene.strips["Dresses"].scrollContent.transform.Find("Image2/LockItem").gameObject.activeSelf);
    }

    [Fact]
    public void ABuyTooDearForTheCoinsLeavesNoItemPendingForTheNextBuy()
    {
        Start(() => PlayerPrefs.SetInt("Coins", 20));
        Go("Next");
        Pick("DressesButton", 1);
        // With 20 coins, this buy of the 50-coin dress fails.
        scene.Click("Buy");
        Go("Back");
        Open("MakeUp");
        scene.Click("Face2");
        // Back on the first screen, Face2 costs 10; 20 - 10 = 10 and the dialog's Face2 sprite
        // show that the failed dress buy left nothing behind.
        scene.Click("Buy");
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Ui_face_2", SpriteOf(scene.coins.buyDressUp.gameObject));
        Assert.Equal("10", scene.coins.buyValue.text);
    }

    [Fact]
    public void BackStripFollowsItsFrontStripAndClosesWithIt()
    {
        Start();
        Go("Next");
        scene.Click("ShoesButton");
        // The shoes' back strip is a separate object under GirlPanel and opens with the front
        // strip.
        GameObject back = At("MainDressUp/GirlPanel/ShoesBack");
        Assert.True(back.activeSelf);
        scene.Wait(1.2f);
        scene.Tap(900, 960);
        scene.Wait(1f);
        // After the tap both strips sit at the same offset.
        Assert.Equal(ContentX("Shoes"), back.transform.Find("ContentScoll").GetComponent<RectTransform>().anchoredPosition.x);
        // Clearing the front strip's IsOpen animator flag closes the back strip within 0.1 s.
        scene.strips["Shoes"].GetComponent<Animator>().SetBool("IsOpen", false);
        scene.Wait(0.1f);
        Assert.False(back.activeSelf);
    }
}
