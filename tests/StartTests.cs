/*
 * Checks the state right after a game start: the styling menu is current and active, the coin
 * balance and the prices on locked items and reward buttons are shown, and some PlayerPrefs keys
 * exist while another does not. It then checks when the AppStart log line appears, and that a coin
 * value set in a setup action is the balance shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void GameStartOpensTheStylingScreenWithCoinsPricesAndRewards()
    {
        Start();
        Assert.Equal("MainCustomGirl", scene.mm.CurrentMenu.name);
        Assert.True(scene.main.gameObject.activeSelf);
        Assert.Equal("100", scene.Coins);
        Assert.Equal("40", TextOf(scene.strips["HairstylePanel"].scrollContent.transform.Find("Hair2/LockItem/Cost/Text").gameObject));
        Assert.Equal("30", TextOf(scene.strips["Shoes"].scrollContent.transform.Find("Image3/LockItem/Cost/Text").gameObject));
        Assert.Equal("25", TextOf(scene.strips["HairAccessories3Front"].scrollContent.transform.Find("Image2/LockItem/Cost/Text").gameObject));
        Assert.Equal("20", TextOf(scene.Find("Visit/Text")));
        Assert.Equal("30", TextOf(scene.Find("Download/Text")));
        Assert.Equal("50", TextOf(scene.Find("FacebookLogin/Text")));
        Assert.True(PlayerPrefs.HasKey("shoe_heel FFFFFFFF"));
        Assert.True(PlayerPrefs.HasKey("Ui_face_1 FFFFFFFF"));
        Assert.False(PlayerPrefs.HasKey("sneaker FFFFFFFF"));

        // The AppStart line must be absent at 2.5 seconds and present by 3.1, so it is logged
        // between them.
        scene.Wait(2.5f);
        Assert.DoesNotContain("isActionLoaded(AppStart)", Log());
        scene.Wait(0.6f);
        Assert.Contains("isActionLoaded(AppStart)", Log());

        Start(() => PlayerPrefs.SetInt("Coins", 250));
        Assert.Equal("250", scene.Coins);
    }
}
