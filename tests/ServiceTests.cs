/*
 * Checks the services around the game by the console log that GameTest captures: sounds and
 * muting, the Facebook login and photo post, reward pages opened by URL, the exit dialog, the
 * CMS's polling and incoming messages, in-app purchases, the tutorial, look helpers and the K-key
 * screenshot. scene.Send delivers a message by name to an object's method, and scene.Pause pauses
 * or resumes the app.
 */
using System.IO;
using System.Linq;
using Facebook;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void SoundButtonMutesAcrossRestartsAndEverySoundPlays()
    {
        Start();
        // Log empties the capture, so each check sees only the sounds played since the previous
        // one.
        Assert.Contains("[sound] SoundPopout", Log());
        scene.Click("Claim");
        Assert.Contains("[sound] SoundAddMoney", Log());
        Pick("Hair", 1);
        scene.Click("Buy");
        string log = Log();
        Assert.Contains("[sound] SoundClick", log);
        Assert.Contains("[sound] SoundBuy", log);

        scene.Click("Sound");
        // Muting sets the listener volume to 0 and shows AudioOff, and both survive a restart.
        Assert.Equal(0, AudioListener.volume);
        Assert.True(scene.Find("Sound/AudioOff").activeSelf);
        Restart();
        Assert.Equal(0, AudioListener.volume);
        Assert.True(scene.Find("Sound/AudioOff").activeSelf);
        scene.Click("Sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(At("MENI prvi/Sound/AudioOff").activeSelf);
    }

    [Fact]
    public void FacebookLoginPaysOnceAndACancelledLoginNothing()
    {
        Start();
        // With the login cancelled, no reward is paid and the button stays; the Coins key is still
        // unset, so the default of 100 is read.
        FB.cancelLogin = true;
        scene.Click("FacebookLogin");
        Assert.Equal(100, PlayerPrefs.GetInt("Coins", 100));
        Assert.True(scene.Find("FacebookLogin").activeSelf);

        // The next login succeeds, pays 50 and hides the button, also across a restart.
        scene.Click("FacebookLogin");
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.False(At("MENI prvi/FacebookLogin").activeSelf);
        Restart();
        Assert.False(At("MENI prvi/FacebookLogin").activeSelf);
    }

    [Fact]
    public void SharePostsThePhotoWithItsCaptionAndHandsItToTheApps()
    {
        Start();
        Go("Next");
        Go("Next");
        scene.Click("Camera");
        scene.Type("Caption", "my look");
        FB.cancelLogin = true;
        // A cancelled login posts nothing and keeps the caption; after a login the post carries
        // the caption and one file, and the caption is cleared.
        scene.Click("ShareFacebook");
        Assert.DoesNotContain("POST", Log());
        Assert.Equal("my look", TextOf(scene.Find("Caption")));
        scene.Click("ShareFacebook");
        string log = Log();
        Assert.Contains("POST me/photos message=\"my look\" files=1", log);
        Assert.Contains("ShowAlert(Image posted!!!)", log);
        Assert.Equal("", TextOf(scene.Find("Caption")));
        scene.Click("ShareInstagram");
        scene.Click("ShareTwitter");
        log = Log();
        // Instagram and Twitter each get the photo's full path in the data folder and the text
        // Dress Up 2D.
        Assert.Contains("ShareToInstagram(" + data + "/temp.png, Dress Up 2D)", log);
        Assert.Contains("ShareToTwitter(" + data + "/temp.png, Dress Up 2D)", log);
    }

    [Theory]
    [InlineData("Visit", "https://example.com/dressup/page", 20)]
    [InlineData("Download", "https://example.com/apps/game", 30)]
    public void EachPageOpensOnceAndPaysOnReturnUntilAllAreDone(string button, string url, int reward)
    {
        Start();
        // A resume before any page has been opened pays nothing.
        scene.Pause(false);
        Assert.Equal(100, PlayerPrefs.GetInt("Coins", 100));
        for (int page = 1; page <= 2; page++)
        {
            scene.Click(button);
            // Each click opens the next numbered page: the base address with 1 appended, then with
            // 2.
            Assert.Contains("[open url] " + url + page, Log());
            scene.Pause(true);
            scene.Pause(false);
            // A second resume after one pause pays nothing more, so after page 2 the coins read
            // 100 + 2 × reward.
            scene.Pause(false);
            Assert.Equal(100 + page * reward, PlayerPrefs.GetInt("Coins"));
        }
        Assert.False(At("MENI prvi/" + button).activeSelf);
        Restart();
        Assert.False(At("MENI prvi/" + button).activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitDialogAndYesAsksTheCms()
    {
        Start(() => PlayerPrefs.SetInt("LastDesign", 1));
        scene.Key(KeyCode.Escape);
        Assert.True(scene.Find("ExitPopup").activeSelf);
        scene.Click("No");
        Assert.False(At("ExitPopup").activeSelf);
        scene.Key(KeyCode.Escape);
        scene.Click("Yes");
        Assert.Contains("startAction(Exit)", Log());
        // Confirming the exit asks the CMS for its Exit action and clears the LastDesign flag.
        Assert.Equal(0, PlayerPrefs.GetInt("LastDesign"));
    }

    [Fact]
    public void CmsAsksForAppStartUntilReadyAndReadsNativeMessages()
    {
        Start();
        // A second load of the scene brings a second copy; the kept one stays the only one.
        new GameObject("CMS").AddComponent<ZenvirixCMS>();
        // Until it is told Ready, the CMS asks again every 3 s: two asks in 6.2 s, one of them
        // after a NotReady answer.
        scene.Wait(3.1f);
        scene.Send("ZenvirixCMS", "isActionLoadedResult", "NotReady#AppStart");
        scene.Wait(3.1f);
        Assert.Equal(2, Log().Split("isActionLoaded(AppStart)").Length - 1);
        scene.Send("ZenvirixCMS", "isActionLoadedResult", "Ready#AppStart");
        scene.Send("ZenvirixCMS", "onCMSReady", "true");
        scene.Send("ZenvirixCMS", "BannerAlert", "Ready");
        scene.Send("ZenvirixCMS", "ValueFromServer", "1#dailyReward#25");
        // The server time is read day first, then month.
        scene.Send("ZenvirixCMS", "CurrentTime", "05.03.2024 14:07:09");
        string log = Log();
        Assert.Contains("startAction(AppStart)", log);
        Assert.True(ZenvirixCMS.cmsReady);
        Assert.Contains("showBanner(banner)", log);
        Assert.Contains("field:dailyReward sa servera je: 25", log);
        Assert.Contains("Trenutno vreme na serveru je: " + new System.DateTime(2024, 3, 5, 14, 7, 9), log);
        scene.Wait(3.1f);
        Assert.DoesNotContain("isActionLoaded", Log());
    }

    [Fact]
    public void PurchasesAnswerUnpaidAndARemoveAdsConfirmationIsKept()
    {
        Start();
        // The in-app binding answers each product unpaid, so neither button grants items, and the
        // restore button stays.
        scene.Click("UnlockAll");
        scene.Click("Dugme Restore");
        string log = Log();
        Assert.Contains("unlockAll: unpaid", log);
        Assert.Contains("Restore: unpaid", log);
        Assert.False(PlayerPrefs.HasKey("sneaker FFFFFFFF"));
        Assert.True(scene.Find("Dugme Restore").activeSelf);

        // A RemoveAds purchase sets the pref, tells the CMS, and hides the banner and the
        // remove-ads button.
        scene.Send("ZenvirixCMS", "InAppPurchased", "RemoveAds");
        log = Log();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Contains("[zenvirix cms] removeADs", log);
        Assert.Contains("hideBanner()", log);
        Assert.False(At("MENI prvi/Dugme RemoveAds").activeSelf);

        // The message is product#price, and the price lands on the iOS price label.
        scene.Send("ZenvirixCMS", "PriceInApp", "unlockAll#2.99$");
        Assert.Equal("2.99$", TextOf(scene.Find("IN App Holder IOS")));
    }

    [Fact]
    public void TutorialOpensTheFirstTimeOnlyAndClosesAfterTwoSeconds()
    {
        Start();
        scene.Click("Help");
        Assert.True(scene.Find("TutorialPopup").activeSelf);
        // The tutorial closes itself after 2 s, and Help opens it only the first time.
        scene.Wait(2.1f);
        Assert.False(At("TutorialPopup").activeSelf);
        scene.Click("Help");
        Assert.False(At("TutorialPopup").activeSelf);
    }

    [Fact]
    public void LookHelpersSetFontShadowAndPriceColoursAndCoinParticlesStop()
    {
        Start();
        // These helpers take no argument; they give every Text, hidden or not, the Rounded font,
        // set the shadow colours, and colour the strips' labels FFD600FF.
        scene.Send("Game", "ChangeFont", null);
        scene.Send("Game", "FindAndSetColor", null);
        scene.Send("Game", "SetColorToText", null);
        Assert.All(scene.mm.transform.parent.GetComponentsInChildren<Text>(true), t => Assert.Equal("Rounded", t.font.name));
        Assert.Equal("000080FF", scene.coins.text.GetComponent<Shadow>().effectColor.ToHexStringRGBA());
        Assert.Equal("00000000", At("HiddenHint").GetComponent<Shadow>().effectColor.ToHexStringRGBA());
        Assert.All(scene.strips.Values.SelectMany(s => s.GetComponentsInChildren<Text>(true)),
            t => Assert.Equal("FFD600FF", t.color.ToHexStringRGBA()));

        scene.Click("Claim");
        // Claiming starts the coin particles, which stop after about 2 s.
        ParticleSystem coins = At("MENI prvi/CoinParticle").GetComponent<ParticleSystem>();
        Assert.True(coins.isPlaying);
        scene.Wait(2.1f);
        Assert.False(coins.isPlaying);
    }

    [Fact]
    public void KeyKTakesAHiResScreenshotNamedByDateUnderTheDataPath()
    {
        Start();
        scene.Key(KeyCode.K);
        // The shot is the only PNG under dataPath; its name is the time to the millisecond plus
        // the size, 1275 × 1650, which the decoded image matches.
        string shot = Directory.GetFiles(Application.dataPath, "*.png").Single();
        Assert.Matches(@"\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d-\d{3}_1275x1650\.png$", shot);
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(File.ReadAllBytes(shot));
        Assert.Equal((1275, 1650), (tex.width, tex.height));
    }
}
