/*
 * Checks how a style choice takes effect. Skin tone and hair change only preview containers until
 * their category button is clicked again, and hair is then sold. Owned make-up applies at once,
 * while other make-up asks for coins, and Cancel or Buy decides the result.
 */
using UnityEngine;
using Xunit;

public class StylingTests : GameTest
{
    [Fact]
    public void SkinTonePreviewsWhileChoosingAndCommitsOnClose()
    {
        Start();
        scene.Click("SkinTone");
        scene.Click("Tone3");
        Assert.Equal("body_dark", SpriteOf(scene.oc.girlContainerPreview));
        Assert.Equal("hands_dark", SpriteOf(scene.oc.handsContainerPreview));
        // Choosing a tone alters only the preview objects: the real body keeps its light sprite
        // and the real hands stay hidden.
        Assert.False(scene.oc.handsContainer.activeSelf);
        Assert.Equal("body_light", SpriteOf(scene.oc.girlContainer));

        scene.Wait(1.2f);
        // A second click on the category button copies the preview to the real containers and
        // hides the body preview.
        scene.Click("SkinTone");
        Assert.Equal("body_dark", SpriteOf(scene.oc.girlContainer));
        Assert.Equal("hands_dark", SpriteOf(scene.oc.handsContainer));
        Assert.True(scene.oc.handsContainer.activeSelf);
        Assert.False(scene.oc.girlContainerPreview.activeSelf);
    }

    [Fact]
    public void MakeUpAppliesOwnedAtOnceAndSellsTheRest()
    {
        Start();
        scene.Click("MakeUp");
        scene.Click("Face1");
        Assert.True(scene.oc.makeUpContainer.activeSelf);
        Assert.Equal("Ui_face_1", SpriteOf(scene.oc.makeUpContainer));
        Assert.Equal("Ui_face_1_lips", SpriteOf(scene.oc.makeUpContainer, "Image"));

        scene.Click("Face2");
        Assert.Equal("10", scene.coins.buyValue.text);
        scene.Click("Cancel");
        Assert.Equal("clear_texture", SpriteOf(scene.oc.makeUpContainerPreview));
        Assert.Equal("Ui_face_1", SpriteOf(scene.oc.makeUpContainer));

        scene.Click("Face2");
        scene.Click("Buy");
        Assert.Equal("Ui_face_2", SpriteOf(scene.oc.makeUpContainer));
        Assert.Equal("Ui_face_2_lips", SpriteOf(scene.oc.makeUpContainer, "Image"));
        // The starting balance of 100, less the price of 10, leaves 90. Buying also clears Face2's
        // lock while Face3 stays locked.
        Assert.Equal(90, PlayerPrefs.GetInt("Coins"));
        Assert.False(At("MainCustomGirl/MakeUpPanel/MakeUpContent/Face2/Image/Lock").activeSelf);
        Assert.True(At("MainCustomGirl/MakeUpPanel/MakeUpContent/Face3/Image/Lock").activeSelf);
    }

    [Fact]
    public void HairPreviewsTheCentredHairAndIsBoughtOnClose()
    {
        Start();
        scene.Click("Hair");
        // The tap selects the bob hair, but only the preview shows it.
        scene.Tap(900, 960);
        scene.Wait(0.1f);
        Assert.Equal("hair_bob", SpriteOf(scene.strips["HairstylePanel"].hairPreview));
        scene.Wait(1.2f);
        Assert.False(scene.oc.hairContainer.activeSelf);

        scene.Click("Hair");
        Assert.Equal("40", scene.coins.buyValue.text);
        scene.Click("Buy");
        Assert.True(scene.oc.hairContainer.activeSelf);
        Assert.Equal("hair_bob", SpriteOf(scene.oc.hairContainer));
        // The starting balance of 100, less the price of 40, leaves 60.
        Assert.Equal(60, PlayerPrefs.GetInt("Coins"));
    }
}
