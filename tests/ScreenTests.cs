/*
 * Follows the look across the three screens (MainCustomGirl, MainDressUp and Capture) and the
 * files written to the test's data folder: the photo temp.png, numbered Save slots each with XML
 * and a thumbnail PNG, and lastDesign.xml on pause. The checks compare sprite names on each
 * screen's slot containers, the current menu, and PNG sizes read back through Texture2D. Owned
 * items are seeded as keys of sprite name and colour hex before the scene loads.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    string File(string name) { return Path.Combine(data, name); }

    /// <summary>
    /// LoadImage replaces the 2×2 placeholder with the decoded image, so the width and height are
    /// the file's own.
    /// </summary>
    static (int, int) PngSize(string path)
    {
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(System.IO.File.ReadAllBytes(path));
        return (tex.width, tex.height);
    }

    [Fact]
    public void NextCarriesTheLookOverAndBackAndLoadMoveBetweenScreens()
    {
        Start(() => Own("sneaker"));
        // SkinTone opens the tone chooser and closes it again after 1.2 s; Tone2 gives the tan
        // body and hands.
        scene.Click("SkinTone");
        scene.Click("Tone2");
        scene.Wait(1.2f);
        scene.Click("SkinTone");
        // Next copies the first screen's look onto the dress-up slots, with the hair still at its
        // default, hair_long.
        Go("Next");
        Assert.Equal("MainDressUp", scene.mm.CurrentMenu.name);
        Assert.Equal("body_tan", SpriteOf(scene.oc.girlContainerDressUp));
        Assert.Equal("hands_tan", SpriteOf(scene.oc.handsContainerDressUp));
        Assert.Equal("hair_long", SpriteOf(scene.oc.hairContainerDressUp));

        Pick("ShoesButton", 2);
        // A second Next copies the body and the clothes, the shoes' back part included, onto the
        // Capture slots.
        Go("Next");
        Assert.Equal("Capture", scene.mm.CurrentMenu.name);
        Assert.Equal("sneaker", SpriteOf(scene.oc.shoesContainerCapture));
        Assert.Equal("sneaker_back", SpriteOf(scene.oc.shoesContainerBackCapture));
        Assert.Equal("body_tan", SpriteOf(scene.oc.girlContainerCapture));

        Go("Back");
        Assert.Equal("MainDressUp", scene.mm.CurrentMenu.name);
        Go("Back");
        Assert.Equal("MainCustomGirl", scene.mm.CurrentMenu.name);
        scene.Click("Load");
        Assert.Equal("LoadMenu", scene.mm.CurrentMenu.name);
    }

    [Fact]
    public void AMoveWithAChooserOpenClosesItThroughTheBuyDialogThenGoesOn()
    {
        Start();
        Go("Next");
        Open("DressesButton", 1);
        // Next with a chooser open on the unowned second dress closes the strip and asks to buy,
        // and the screen stays put even after the 1.5 s fade time.
        scene.Click("Next");
        Assert.False(scene.strips["Dresses"].gameObject.activeSelf);
        Assert.True(scene.oc.buyPanelDressUp.activeSelf);
        scene.Wait(1.5f);
        Assert.Equal("MainDressUp", scene.mm.CurrentMenu.name);

        // Buy both pays and lets the move go on: the black screen shows, then Capture with all
        // three dress layers.
        scene.Click("Buy");
        Assert.Equal("BlackScreen", scene.mm.CurrentMenu.name);
        scene.Wait(1.2f);
        Assert.Equal("Capture", scene.mm.CurrentMenu.name);
        Assert.Equal("dress_red_bow", SpriteOf(scene.oc.dressesContainerCapture, "Image/Image"));
    }

    [Fact]
    public void ResetButtonsAndStartOverClearTheLookAndThePhoto()
    {
        Start(() => Own("hair_bob"));
        scene.Click("SkinTone");
        scene.Click("Tone3");
        scene.Wait(1.2f);
        scene.Click("SkinTone");
        scene.Wait(1.2f);
        Pick("Hair", 1);
        // Reset brings back the light body and hands and the long hair.
        scene.Click("Reset");
        Assert.Equal("body_light", SpriteOf(scene.oc.girlContainer));
        Assert.Equal("hands_light", SpriteOf(scene.oc.handsContainer));
        Assert.Equal("hair_long", SpriteOf(scene.oc.hairContainer));

        Go("Next");
        Pick("TShirtButton");
        scene.Click("ResetDressUp");
        Assert.Equal("clear_texture", SpriteOf(scene.oc.tshirtContainerDressUp));

        Pick("TShirtButton");
        Go("Next");
        scene.Click("Camera");
        Assert.True(System.IO.File.Exists(File("temp.png")));
        // StartOver deletes the photo, blanks the top on both screens and returns to the first
        // screen.
        Go("StartOver");
        Assert.False(System.IO.File.Exists(File("temp.png")));
        Assert.Equal("clear_texture", SpriteOf(scene.oc.tshirtContainerCapture));
        Assert.Equal("clear_texture", SpriteOf(scene.oc.tshirtContainerDressUp));
        Assert.Equal("MainCustomGirl", scene.mm.CurrentMenu.name);
    }

    [Fact]
    public void CameraWritesAndShowsThePhotoAndTheFrameToggles()
    {
        Start();
        Go("Next");
        Go("Next");
        scene.Click("Camera");
        // The photo is 756 × 1497 pixels, and the same texture is shown in Framed.
        Assert.Equal((756, 1497), PngSize(File("temp.png")));
        Assert.Equal(756, scene.Find("Framed").GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
        Assert.Contains("[sound] SoundShutter", Log());

        GameObject overlay = At("Capture/FrameOverlay");
        ParticleSystem particles = At("Capture/FrameParticles").GetComponent<ParticleSystem>();
        // Each Frame click toggles the overlay and its particles together: on, off, on.
        foreach (bool shown in new[] { true, false, true })
        {
            scene.Click("Frame");
            Assert.Equal(shown, overlay.activeSelf);
            Assert.Equal(shown, particles.isPlaying);
        }
    }

    [Fact]
    public void SaveFillsTheFirstFreeOfFiveSlotsThenFails()
    {
        Start();
        Go("Next");
        Go("Next");
        scene.Click("Camera");
        scene.Click("Save");
        Assert.True(System.IO.File.Exists(File("Save1.xml")));
        // The thumbnail is a third of the photo's size: 756 / 3 = 252 and 1497 / 3 = 499.
        Assert.Equal((252, 499), PngSize(File("Save1.png")));
        Assert.True(scene.girl.success.gameObject.activeSelf);
        scene.Wait(2.6f);
        Assert.False(scene.girl.success.gameObject.activeSelf);

        scene.Wait(2.5f);
        // Saves 2 to 5 fill the remaining slots; a sixth save finds none free, shows the failure
        // notice and writes no Save6.xml.
        for (int i = 2; i <= 5; i++) scene.Click("Save");
        Assert.True(System.IO.File.Exists(File("Save5.png")));
        Assert.False(scene.girl.failed.gameObject.activeSelf);
        scene.Click("Save");
        Assert.True(scene.girl.failed.gameObject.activeSelf);
        Assert.False(System.IO.File.Exists(File("Save6.xml")));
    }

    [Fact]
    public void LoadShowsSavedSlotsAndRebuildsThePickedLook()
    {
        // hair_bob is owned in colour C04000FF, and the look loaded later shows hair_bob in that
        // colour.
        Start(() => { Own("dress_red"); PlayerPrefs.SetString("hair_bob C04000FF", ""); });
        Pick("Hair", 2);
        Go("Next");
        Pick("DressesButton", 1);
        Go("Next");
        scene.Click("Camera");
        scene.Click("Save");
        // StartOver puts the hair back to hair_long, so what Load shows next must come from the
        // file.
        Go("StartOver");
        Assert.Equal("hair_long", SpriteOf(scene.oc.hairContainer));

        scene.Click("Load");
        // LoadMenu shows only filled slots, each with its thumbnail; picking Save1 returns to the
        // first screen with the saved hair, its colour and the dress layers.
        Assert.True(scene.Find("Save1").activeSelf);
        Assert.NotNull(scene.Find("Save1").GetComponent<UnityEngine.UI.Image>().sprite.texture);
        Assert.False(At("LoadMenu/Save2").activeSelf);
        scene.Click("Save1");
        Assert.Equal("MainCustomGirl", scene.mm.CurrentMenu.name);
        Assert.Equal("hair_bob", SpriteOf(scene.oc.hairContainer));
        Assert.Equal("C04000FF", scene.oc.hairContainer.GetComponent<UnityEngine.UI.Image>().color.ToHexStringRGBA());
        Assert.Equal("dress_red_bow", SpriteOf(scene.oc.dressesContainerDressUp, "Image/Image"));
    }

    [Fact]
    public void TheSaveFileHoldsSixtySixValuesAndLoadingKeepsEveryLayer()
    {
        Start(() => Own("dress_red", "bag", "belt_wide"));
        Go("Next");
        Pick("ShoesButton", 1);
        Pick("PursesButton", 1);
        Pick("DressesButton", 3);
        Pick("BeltsButton", 3);
        Go("Next");
        scene.Click("Save");
        // The file has 66 elements. The arrays read back alternate sprite name and colour hex, so
        // the even indexes are sprites; shoes holds the front, a layer and the back part, each
        // with white.
        XElement xml = XElement.Load(File("Save1.xml"));
        Assert.Equal(66, xml.Elements().Count());
        GirlClass.Girl girl = new GirlClass.Girl().Load(File("Save1.xml"));
        Assert.Equal(new[] { "shoe_heel", "FFFFFFFF", "heel_bow", "FFFFFFFF", "shoe_heel_back_bow", "FFFFFFFF" }, girl.shoes);
        // Layers that an item lacks are stored as clear_texture, such as the bag's fourth layer
        // and the dress's third.
        Assert.Equal(new[] { "bag", "bag_strap", "bag_charm", "clear_texture" }, new[] { girl.purses[0], girl.purses[2], girl.purses[4], girl.purses[6] });
        Assert.Equal(new[] { "dress_red", "dress_red_lace", "clear_texture" }, new[] { girl.dresses[0], girl.dresses[2], girl.dresses[4] });
        Assert.Equal("body_light", girl.girl);
        Assert.Equal("hair_long", girl.hair);
        Assert.Equal("clear_texture", girl.veil[4]);

        scene.girl.LoadGirl("Save1.xml");
        Assert.Equal("heel_bow", SpriteOf(scene.oc.shoesContainerDressUp, "Image"));
        Assert.Equal("bag_strap", SpriteOf(scene.oc.pursesContainerDressUp, "Image"));
        Assert.Equal("bag_charm", SpriteOf(scene.oc.pursesContainerDressUp, "Image/Image"));
        Assert.Equal("dress_red_lace", SpriteOf(scene.oc.dressesContainerDressUp, "Image"));
        Assert.Equal("clear_texture", SpriteOf(scene.oc.dressesContainerDressUp, "Image/Image"));
        Assert.Equal("belt_wide_buckle", SpriteOf(scene.oc.beltsContainerDressUp, "Image"));
    }

    [Fact]
    public void TheLastDesignIsSavedInTheBackgroundAndOfferedOnceNextTime()
    {
        Start();
        scene.Click("SkinTone");
        scene.Click("Tone3");
        scene.Wait(1.2f);
        scene.Click("SkinTone");
        // Pausing and resuming leaves lastDesign.xml and a LastDesign flag of 1.
        scene.Pause(true);
        scene.Pause(false);
        Assert.True(System.IO.File.Exists(File("lastDesign.xml")));
        Assert.Equal(1, PlayerPrefs.GetInt("LastDesign"));

        // A restart does not load the design by itself; LoadLastDesign puts the dark body on both
        // screens, and the next restart offers nothing.
        Restart();
        Assert.Equal("body_light", SpriteOf(scene.oc.girlContainer));
        scene.Click("LoadLastDesign");
        Assert.Equal("body_dark", SpriteOf(scene.oc.girlContainer));
        Assert.Equal("body_dark", SpriteOf(scene.oc.girlContainerDressUp));

        Restart();
        Assert.False(scene.girl.lDesign.gameObject.activeSelf);
    }
}
