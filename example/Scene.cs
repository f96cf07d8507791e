// The example host's scene: it does Unity's part and no more. It builds in code the objects the
// scripts expect (no Unity scene file), sets their inspector fields, wires the buttons to the
// scripts' public methods as the inspector would, loads the scene and feeds the player's input.
// Art is blank: sprites have names (and colours where items differ by colour), no pixels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Scene
{
    public GameManager gm;
    public CoinsManager coins;
    public GirlClass girl;
    public MenuManager mm;
    public ObjectContainer oc;
    public Menu main, dressUp, capture, loadMenu, blackScreen;
    /// <summary>
    /// Keyed by the first segment of each strip's path ("Shoes", "HairstylePanel"), which is the
    /// name the drag command takes. A repeated first segment would replace the earlier entry.
    /// </summary>
    public readonly Dictionary<string, ScrollSnapManager> strips = new Dictionary<string, ScrollSnapManager>();
    /// <summary>
    /// Holds the skin, make-up and hair panels and every front and back strip, in build order.
    /// Category closes the open ones it does not own, and CloseChoosers closes them all.
    /// </summary>
    readonly List<Animator> choosers = new List<Animator>();
    /// <summary>
    /// Set in Build. Find searches from its parent, the Game root, while Show starts at the canvas
    /// itself.
    /// </summary>
    GameObject canvas;

    /// <summary>Loads the scene with its data (PlayerPrefs, saves, photos) under dataPath.</summary>
    public static Scene Load(string dataPath)
    {
        // Engine.Reset gets dataPath and its Data subfolder before anything is built. The folder
        // for Application.dataPath is then created if it is missing.
        Engine.Reset(dataPath, Path.Combine(dataPath, "Data"));
        Directory.CreateDirectory(Application.dataPath);
        Scene scene = new Scene();
        // Build creates every object and sets every inspector field before Engine.Load is called.
        scene.Build();
        Engine.Load();
        // Every Animator's default state is closed; MenuManager.Start opens the first screen.
        foreach (Animator a in scene.canvas.GetComponentsInChildren<Animator>(true)) a.SetBool("IsOpen", false);
        // This frame runs only after the loop above has closed every Animator, so a screen opened
        // during the frame is not closed again.
        Engine.Frame();
        return scene;
    }

    // ---------------------------------------------------------------- player input

    /// <summary>An active object by name, or by the end of its path ("Image2/LockItem").</summary>
    public GameObject Find(string name)
    {
        GameObject found = null;
        // Without includeInactive, inactive objects and their children are left out, so a Hidden
        // object such as CancelScroll can't be found until it is activated.
        foreach (GameObject go in canvas.transform.parent.gameObject.GetComponentsInChildren<Transform>().Select(t => t.gameObject))
        {
            // The first match in hierarchy order wins and later ones are ignored. "Back" exists on
            // several screens, so a longer end such as "Capture/Buttons/Back" picks one. The
            // leading "/" makes the end match whole segments only, so "Back" never matches
            // "ShoesBack".
            if (found == null && (go.name == name || PathOf(go).EndsWith("/" + name))) found = go;
        }
        return found ?? throw new ArgumentException("no active object " + name);
    }

    static string PathOf(GameObject go)
    {
        // Builds the path from the root down, e.g. "Game/Canvas/MainDressUp/Buttons/Back".
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    public void Click(string name)
    {
        // Find throws when nothing active matches, and this line throws when the match has no
        // Button. Both errors reach the caller as ArgumentException.
        Button b = Find(name).GetComponent<Button>() ?? throw new ArgumentException(name + " is no button");
        // A disabled button is only logged: none of its listeners run and no frame follows.
        if (!b.interactable) { Debug.Log(name + " is not interactable"); return; }
        // Listeners run in the order Build added them. For example, the styling screen's Next
        // calls mm.SetNextMenu before gm.nextMainClicked.
        b.onClick.Invoke();
        Engine.Frame();
    }

    public void Tap(float x, float y)
    {
        // One tap is reported over two frames at the same position: Began in the first frame,
        // Ended in the second.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Input.touchList.Add(new Touch { position = new Vector2(x, y), phase = phase });
            Engine.Frame();
        }
    }

    /// <summary>Drags a strip's content by dx over five frames, as the event trigger reports.</summary>
    public void Drag(string strip, float dx)
    {
        // An unknown name throws KeyNotFoundException; the key is the strip's first path segment.
        ScrollSnapManager s = strips[strip];
        RectTransform content = s.scrollContent.GetComponent<RectTransform>();
        // StartDrag and EndDrag bracket the moves, and each fifth of dx is applied in its own
        // frame. For example, dx = -300 moves the content 60 px left per frame, 300 px in all,
        // which is one and a half items at the 200 px spacing.
        s.StartDrag();
        for (int i = 0; i < 5; i++)
        {
            content.anchoredPosition = new Vector2(content.anchoredPosition.x + dx / 5, content.anchoredPosition.y);
            Engine.Frame();
        }
        s.EndDrag();
        // One more frame follows EndDrag, so the end of the drag is processed before the command
        // returns.
        Engine.Frame();
    }

    public void Key(KeyCode key)
    {
        // The key goes into Input.keysDown, and then a single frame runs.
        Input.keysDown.Add(key);
        Engine.Frame();
    }

    /// <summary>Types into a field; the field's end-edit event is its button.</summary>
    public void Type(string field, string text)
    {
        // The field needs a Text and a Button on the same object, as Caption has. The text is set
        // first so that it is already in place when the button's listener runs.
        Find(field).GetComponent<Text>().text = text;
        Click(field);
    }

    public void Send(string target, string method, string argument)
    {
        // This is the engine's GameObject.Find, not this class's Find. An unknown target gives
        // null, and the exception from the call reaches the caller. The argument is an empty
        // string when none was typed.
        GameObject.Find(target).SendMessage(method, argument);
        Engine.Frame();
    }

    public void Wait(float seconds) { Engine.Wait(seconds); }

    public void Pause(bool paused)
    {
        // Like the other input methods, the change is followed by one frame.
        Engine.Pause(paused);
        Engine.Frame();
    }

    /// <summary>
    /// The coin count as the CoinsLabel text shows it, a string rather than a number.
    /// </summary>
    public string Coins { get { return coins.text.text; } }

    /// <summary>The stand-in renderer: the open screen and popups as a tree of names.</summary>
    public string Show()
    {
        StringBuilder sb = new StringBuilder();
        // Starts at the canvas, so the camera, Managers and CMS objects are never listed.
        Show(canvas, 0, sb);
        return sb.ToString();
    }

    static void Show(GameObject go, int depth, StringBuilder sb)
    {
        // activeSelf stops at the first inactive object and skips its whole subtree, even if its
        // children are active themselves.
        if (!go.activeSelf) return;
        sb.Append(new string(' ', depth * 2)).Append(go.name);
        Image image = go.GetComponent<Image>();
        // The sprite name goes in brackets. The colour is added only when it is not opaque white,
        // e.g. "Hair3 [hair_bob] #C04000FF" for the third hairstyle.
        if (image != null && image.sprite != null) sb.Append(" [" + image.sprite.name + "]");
        Graphic g = go.GetComponent<Graphic>();
        if (g != null && g.color.ToHexStringRGBA() != "FFFFFFFF") sb.Append(" #" + g.color.ToHexStringRGBA());
        Text text = go.GetComponent<Text>();
        if (text != null) sb.Append(" \"" + text.text + "\"");
        Button button = go.GetComponent<Button>();
        // Only buttons that are not interactable are marked, so an unmarked button name can be
        // clicked.
        if (button != null && !button.interactable) sb.Append(" (disabled)");
        sb.AppendLine();
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1, sb);
    }

    // ---------------------------------------------------------------- building the scene

    static GameObject Go(string name, GameObject parent, float x = 0)
    {
        GameObject go = new GameObject(name);
        // An object with no parent becomes a root; in Build only Game is created that way.
        if (parent != null) go.transform.parent = parent.transform;
        // x places the object horizontally; strips use it to space their items 200 px apart.
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        return go;
    }

    static Image Img(string name, GameObject parent, string sprite, float x = 0)
    {
        Image image = Go(name, parent, x).AddComponent<Image>();
        // A sprite spec is "name#RRGGBBAA": "top_white#FF80C0FF" gives sprite top_white with
        // colour FF80C0FF. Without '#', the colour is left as created.
        string[] parts = sprite.Split('#');
        image.sprite = new Sprite(parts[0]);
        if (parts.Length > 1) Color.TryParseHexString(parts[1], ref image.color);
        return image;
    }

    /// <summary>An image with a nested "Image" child for each further layer, "a/b/c".</summary>
    static Image Layers(string name, GameObject parent, string layers, float x = 0)
    {
        // Layers nest rather than sit side by side. "dress_red/dress_red_lace/dress_red_bow" gives
        // dress_red, with a child Image dress_red_lace, whose own child Image is dress_red_bow.
        // Each layer may carry its own '#' colour.
        string[] sprites = layers.Split('/');
        Image top = Img(name, parent, sprites[0], x);
        Image image = top;
        // image moves one level down per layer, so the next layer nests inside the one just made.
        foreach (string s in sprites.Skip(1)) image = Img("Image", image.gameObject, s);
        return top;
    }

    static Text Txt(string name, GameObject parent, string text)
    {
        Text t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static GameObject Btn(string name, GameObject parent, params UnityAction[] actions)
    {
        GameObject go = Go(name, parent);
        Button b = go.AddComponent<Button>();
        // Listeners are added in argument order, which is the order they run on a click.
        foreach (UnityAction a in actions) b.onClick.AddListener(a);
        return go;
    }

    static Animator Panel(string name, GameObject parent)
    {
        return Go(name, parent).AddComponent<Animator>();
    }

    Menu Screen(string name)
    {
        Menu menu = Go(name, canvas).AddComponent<Menu>();
        // Each screen carries an Animator beside its Menu.
        menu.gameObject.AddComponent<Animator>();
        return menu;
    }

    static GameObject Hidden(GameObject go)
    {
        // Deactivated at build time, so Find and Show skip it until something activates it.
        go.SetActive(false);
        return go;
    }

    /// <summary>A category button: it opens its chooser (closing any other) or closes it, then
    /// tells GameManager, as the scene's toggles do.</summary>
    GameObject Category(string name, GameObject parent, Buttons value, params Animator[] panels)
    {
        return Btn(name, parent, () =>
        {
            // Open or closed is read from the first panel only; the rest, such as a back strip,
            // follow it.
            bool open = !panels[0].GetBool("IsOpen");
            // Other choosers are closed only when opening, and only those not passed in; closing
            // leaves every other chooser alone.
            foreach (Animator a in choosers) if (open && a.GetBool("IsOpen") && !panels.Contains(a)) a.SetBool("IsOpen", false);
            // ShoesButton passes Shoes and ShoesBack, and VeilButton passes the veil's front and
            // back strips, so each pair opens and closes together.
            foreach (Animator a in panels) a.SetBool("IsOpen", open);
            // GameManager is told on every click, whether the chooser was opened or closed.
            gm.buttonClicked((int)value);
        });
    }

    void CloseChoosers()
    {
        // Only open choosers are set; closed ones are not touched.
        foreach (Animator a in choosers) if (a.GetBool("IsOpen")) a.SetBool("IsOpen", false);
    }

    /// <summary>A chooser strip: items at 200 px steps under its content, each with its lock and
    /// price, and a BgHolder with one image per item. Items marked '!' are free (Unlocker).</summary>
    ScrollSnapManager Strip(GameObject parent, string path, string[] items, string itemName = "Image")
    {
        string[] names = path.Split('/');
        // The path's first segment becomes the strip object, which holds the Animator and
        // ScrollSnapManager. The other segments nest down to the content, e.g. Shoes > ShoeScroll
        // > ContentScoll.
        GameObject strip = Go(names[0], parent);
        choosers.Add(strip.AddComponent<Animator>());
        GameObject content = strip;
        foreach (string n in names.Skip(1)) content = Go(n, content);
        // BgHolder is made before the items, so it is the content's first child and Image1, Image2
        // and so on follow it.
        GameObject bgHolder = Go("BgHolder", content);
        for (int i = 0; i < items.Length; i++)
        {
            // Item i sits at x = i * 200 and is named itemName + (i + 1); the hair strip gets
            // Hair1 at 0, Hair2 at 200 and Hair3 at 400. The leading '!' is trimmed before the
            // sprite spec is read.
            Image item = Layers(itemName + (i + 1), content, items[i].TrimStart('!'), i * 200);
            // The free mark puts an Unlocker on the item's top image.
            if (items[i].StartsWith("!")) item.gameObject.AddComponent<Unlocker>();
            // Every item, free ones included, gets a LockItem button that calls gm.buyData, with a
            // Cost text starting at "0".
            GameObject lockItem = Btn("LockItem", item.gameObject, () => gm.buyData());
            lockItem.AddComponent<Image>().sprite = new Sprite("lock");
            Txt("Text", Go("Cost", lockItem), "0").gameObject.AddComponent<Shadow>();
            // Each BgN sits in BgHolder at the same x as item N.
            Img("Bg" + (i + 1), bgHolder, "locked_bg", i * 200);
        }
        // Center is a child of the strip, not the content, so it stays put while the content is
        // dragged.
        Go("Center", strip);
        ScrollSnapManager s = strip.AddComponent<ScrollSnapManager>();
        s.scrollContent = content;
        s.center = strip.transform.Find("Center").GetComponent<RectTransform>();
        strips[names[0]] = s;
        return s;
    }

    /// <summary>A back strip (shoes or veil) that follows its front strip.</summary>
    GameObject BackStrip(GameObject parent, string name, string[] items)
    {
        GameObject strip = Go(name, parent);
        choosers.Add(strip.AddComponent<Animator>());
        // Named ContentScoll because Build looks the back content up by that name. Back items use
        // the same 200 px steps, so back item i lines up with front item i.
        GameObject content = Go("ContentScoll", strip);
        for (int i = 0; i < items.Length; i++) Img("Back" + (i + 1), content, items[i], i * 200);
        return strip;
    }

    /// <summary>The girl's slots on one screen, named after ObjectContainer's fields; the
    /// styling screen has only the body, hands, make-up and hair, the others all.</summary>
    Dictionary<string, GameObject> Slots(GameObject parent, string screen)
    {
        var slots = new Dictionary<string, GameObject>();
        var all = new[] { ("girl", 0), ("hands", 0), ("makeUp", 1), ("hair", 0), ("earings", 1), ("bracelets", 1),
            ("dresses", 2), ("belts", 2), ("tshirt", 1), ("bottomParts", 1), ("shoes", 1), ("shoesBack", 0), ("purses", 3),
            ("hairAccessories", 1), ("glasses", 1), ("necklace", 1), ("hairAccessories3Front", 1), ("hairAccessories3Back", 0) };
        // An empty suffix means the styling screen and takes the first four slots (girl, hands,
        // makeUp, hair). Any other suffix takes all eighteen.
        foreach (var (slot, depth) in screen == "" ? all.Take(4) : all)
        {
            // Styling slots get the default look: body_light, hands_light, hair_long, and
            // makeup_none for makeUp. Every slot on the other screens starts as clear_texture.
            string sprite = screen != "" ? "clear_texture" : slot == "girl" ? "body_light" : slot == "hands" ? "hands_light"
                : slot == "hair" ? "hair_long" : "makeup_none";
            // The back shoes slot is named shoesContainerBack plus the suffix, not
            // shoesBackContainer.
            string name = slot == "shoesBack" ? "shoesContainerBack" : slot + "Container";
            // Each slot gets depth + 1 nested layers; ("dresses", 2) on DressUp gives
            // dressesContainerDressUp with three nested clear_texture images. The keys are later
            // matched against ObjectContainer's field names.
            slots[name + screen] = Layers(name + screen, parent, string.Join("/", Enumerable.Repeat(sprite, depth + 1))).gameObject;
        }
        return slots;
    }

    void Build()
    {
        // Game is the only root; the camera, Managers, Canvas and CMS all sit under it.
        GameObject game = Go("Game", null);
        Go("Main Camera", game).AddComponent<Camera>();
        GameObject managers = Go("Managers", game);
        canvas = Go("Canvas", game);
        GameObject cms = Go("CMS", game);

        // Managers first, in the order their Starts read each other.
        oc = managers.AddComponent<ObjectContainer>();
        mm = managers.AddComponent<MenuManager>();
        CenaManager prices = managers.AddComponent<CenaManager>();
        girl = managers.AddComponent<GirlClass>();
        gm = managers.AddComponent<GameManager>();
        AudioManager audio = managers.AddComponent<AudioManager>();
        coins = managers.AddComponent<CoinsManager>();
        FacebookManager fb = managers.AddComponent<FacebookManager>();
        VisitPageManager visit = managers.AddComponent<VisitPageManager>();
        DownloadInstallManager download = managers.AddComponent<DownloadInstallManager>();
        ScreenshotManager screenshots = managers.AddComponent<ScreenshotManager>();
        screenshot_ hiRes = managers.AddComponent<screenshot_>();
        // The resolution of screenshot_ is set right after the component is added.
        hiRes.resWidth = 1275;
        hiRes.resHeight = 1650;
        FrameParticleToggle frameParticles = managers.AddComponent<FrameParticleToggle>();
        // Each sound is its own child of Managers carrying an AudioSource, named as listed.
        foreach (string sound in new[] { "SoundClick", "SoundShutter", "SoundBuy", "SoundAddMoney", "SoundPopout" })
            Go(sound, managers).AddComponent<AudioSource>();
        cms.AddComponent<ZenvirixCMS>();
        FontChanger font = game.AddComponent<FontChanger>();
        font.font = new Font("Rounded");
        game.AddComponent<ShadowColorChange>().shadowColor = new Color(0, 0, 0.5f, 1);
        game.AddComponent<TextCenaChange>().myTextColor = new Color(1, 0.84f, 0, 1);

        // Screens.
        main = Screen("MainCustomGirl");
        // Screens are created in this order as children of the canvas, so Show lists them in this
        // order.
        dressUp = Screen("MainDressUp");
        capture = Screen("Capture");
        loadMenu = Screen("LoadMenu");
        blackScreen = Screen("BlackScreen");
        // The current menu is set during the build, before Engine.Load.
        mm.CurrentMenu = main;

        // Styling screen: the girl, her previews and the three choosers.
        var slots = Slots(main.gameObject, "");
        // The previews are built hidden and are handed to ObjectContainer further down.
        GameObject girlPreview = Hidden(Img("girlContainerPreview", main.gameObject, "body_light").gameObject);
        GameObject handsPreview = Hidden(Img("handsContainerPreview", main.gameObject, "hands_light").gameObject);
        GameObject makeUpPreview = Hidden(Layers("makeUpContainerPreview", main.gameObject, "clear_texture/clear_texture").gameObject);

        Animator skinPanel = Panel("SkinTonePanel", main.gameObject);
        choosers.Add(skinPanel);
        GameObject girlContent = Go("GirlContent", skinPanel.gameObject);
        GameObject handsContent = Go("HandsContent", skinPanel.gameObject);
        string[] tones = { "light", "tan", "dark" };
        // Each tone's button gets two listeners: the body image first, then the hands image with
        // the same index.
        for (int i = 0; i < tones.Length; i++)
        {
            Image body = Img("Tone" + (i + 1), girlContent, "body_" + tones[i]);
            Image hands = Img("Hands" + (i + 1), handsContent, "hands_" + tones[i]);
            Button b = body.gameObject.AddComponent<Button>();
            // body and hands are declared inside the loop, so each button's listeners keep their
            // own pair.
            b.onClick.AddListener(() => gm.setSkinTone(body));
            b.onClick.AddListener(() => gm.setSkinToneHands(hands));
        }

        Animator makeUpPanel = Panel("MakeUpPanel", main.gameObject);
        choosers.Add(makeUpPanel);
        GameObject makeUpContent = Go("MakeUpContent", makeUpPanel.gameObject);
        // Only the first face is marked free.
        string[] faces = { "!Ui_face_1/Ui_face_1_lips", "Ui_face_2/Ui_face_2_lips", "Ui_face_3" };
        for (int i = 0; i < faces.Length; i++)
        {
            Image item = Img("Face" + (i + 1), makeUpContent, "makeup_icon_bg");
            GameObject holder = Img("Image", item.gameObject, "makeup_icon_frame").gameObject;
            Image face = Layers("Image", holder, faces[i].TrimStart('!'));
            // The Unlocker goes on the face layers, not on the button. The Lock image is a sibling
            // of the face inside the frame holder.
            if (faces[i].StartsWith("!")) face.gameObject.AddComponent<Unlocker>();
            Img("Lock", holder, "lock");
            item.gameObject.AddComponent<Button>().onClick.AddListener(() => gm.setMakeUp(face));
        }

        // Hair items are named Hair1 to Hair3 rather than Image. The third one is the second
        // sprite with a colour added.
        ScrollSnapManager hair = Strip(main.gameObject, "HairstylePanel/HairstyleScroll/Scroll/ContentHairstyles",
            new[] { "!hair_long", "hair_bob", "hair_bob#C04000FF" }, "Hair");
        // The hair preview is an image on the strip object itself.
        hair.hairPreview = Img("HairPreview", hair.gameObject, "hair_long").gameObject;

        GameObject mainButtons = Go("Buttons", main.gameObject);
        Category("SkinTone", mainButtons, Buttons.skintone, skinPanel);
        Category("MakeUp", mainButtons, Buttons.makeup, makeUpPanel);
        Category("Hair", mainButtons, Buttons.hair, hair.GetComponent<Animator>());
        // The screen switch is requested before GameManager hears about the click.
        Btn("Next", mainButtons, () => mm.SetNextMenu(dressUp), () => gm.nextMainClicked(true));
        GameObject loadButton = Btn("Load", mainButtons, () => gm.loadClicked(true));
        GameObject resetButton = Btn("Reset", mainButtons, () => gm.resetMain());
        // Built hidden; once shown, it closes every chooser and then calls gm.cancelScroll.
        GameObject cancelScroll = Hidden(Btn("CancelScroll", mainButtons, CloseChoosers, () => gm.cancelScroll()));
        // The tutorial popup sits on the canvas rather than on a screen, so it is not tied to the
        // styling screen's tree.
        Tutorial tutorial = Panel("TutorialPopup", canvas).gameObject.AddComponent<Tutorial>();
        Btn("Help", mainButtons, () => tutorial.StartTutorial());

        // Dress-up screen: the girl's slots, the strips and their buttons.
        foreach (var s in Slots(dressUp.gameObject, "DressUp")) slots[s.Key] = s.Value;
        // The dress-up slots were merged into the same dictionary just above; their DressUp suffix
        // keeps the keys distinct from the styling ones.
        GameObject clearDressUp = Hidden(Img("clearDressUp", dressUp.gameObject, "clear_texture").gameObject);
        GameObject panel = Go("GirlPanel", dressUp.gameObject);
        // The order of this list becomes the order of prices.scrolls, after the hair strip that is
        // put in front.
        var dressStrips = new List<GameObject>
        {
            Strip(panel, "BottomParts/BottomScroll/ContentBottom", new[] { "!skirt_blue", "jeans/jeans_belt", "shorts" }).gameObject,
            Strip(panel, "Shoes/ShoeScroll/ContentScoll", new[] { "!shoe_heel/heel_strap", "shoe_heel/heel_bow", "sneaker" }).gameObject,
            Strip(panel, "Dresses/DresseScroller/ContentScoll", new[] { "!dress_green", "dress_red/dress_red_lace/dress_red_bow", "dress_blue/dress_blue_lace", "dress_red/dress_red_lace" }).gameObject,
            Strip(panel, "TShirt/TShirtParts/ContentScoll", new[] { "!top_white", "top_white#FF80C0FF", "top_stripe/top_stripe_pocket" }).gameObject,
            Strip(panel, "Belts/DresseScroller/ContentScoll", new[] { "!belt_thin", "belt_wide/belt_wide_buckle/belt_wide_gem", "belt_chain/belt_chain_link", "belt_wide/belt_wide_buckle" }).gameObject,
            Strip(panel, "Necklace/AccessoriesScroll/ContentScoll", new[] { "!pearls", "chain/chain_pendant" }).gameObject,
            Strip(panel, "Glasses/GlassesScroll/ContentScoll", new[] { "!sunglasses", "round_glasses/round_tint" }).gameObject,
            Strip(panel, "Purses/PurseScroll/ContentScoll", new[] { "!clutch", "bag/bag_strap/bag_charm", "tote/tote_strap/tote_charm/tote_tag" }).gameObject,
            Strip(panel, "Earings/EaringsScroll/ContentScoll", new[] { "!studs", "hoops/hoop_gem" }).gameObject,
            Strip(panel, "HairAccessories/AccessoriesScroll/ContentScoll", new[] { "!bow", "headband/headband_flower" }).gameObject,
            Strip(panel, "Bracelets/AccessoriesScroll/ContentScoll", new[] { "!bangle", "cuff/cuff_gem" }).gameObject,
            Strip(panel, "HairAccessories3Front/AccessoriesScroll/ContentScoll", new[] { "!veil_short/veil_short_pearls", "veil_long" }).gameObject,
        };
        GameObject shoesBack = BackStrip(panel, "ShoesBack", new[] { "shoe_heel_back", "shoe_heel_back_bow", "sneaker_back" });
        ShoesBackground sb = shoesBack.AddComponent<ShoesBackground>();
        // ShoesBackground gets the front strip and its content along with its own back content,
        // which is found by the ContentScoll name.
        sb.shoes = strips["Shoes"].gameObject;
        sb.frontPanel = strips["Shoes"].scrollContent.GetComponent<RectTransform>();
        sb.scrollContent = shoesBack.transform.Find("ContentScoll").gameObject;
        sb.panel = sb.scrollContent.GetComponent<RectTransform>();
        GameObject veilBack = BackStrip(panel, "VeilBack", new[] { "veil_short_back", "veil_long_back" });
        // ClothesBackground is wired the same way for the veil's front and back strips.
        ClothesBackground cb = veilBack.AddComponent<ClothesBackground>();
        cb.veil = strips["HairAccessories3Front"].gameObject;
        cb.frontPanel = strips["HairAccessories3Front"].scrollContent.GetComponent<RectTransform>();
        cb.scrollContent = veilBack.transform.Find("ContentScoll").gameObject;
        cb.panel = cb.scrollContent.GetComponent<RectTransform>();

        GameObject duButtons = Go("Buttons", dressUp.gameObject);
        // Shorthand for a strip's Animator by its key.
        Animator Of(string strip) { return strips[strip].GetComponent<Animator>(); }
        // These twelve buttons become the start of gm.listButtons.
        var categories = new List<GameObject>
        {
            Category("BeltsButton", duButtons, Buttons.belts, Of("Belts")),
            Category("HairAccessButton", duButtons, Buttons.hairaccess, Of("HairAccessories")),
            Category("BraceletsButton", duButtons, Buttons.bracelets, Of("Bracelets")),
            Category("EaringsButton", duButtons, Buttons.earings, Of("Earings")),
            Category("GlassesButton", duButtons, Buttons.glasses, Of("Glasses")),
            Category("NecklacesButton", duButtons, Buttons.necklaces, Of("Necklace")),
            Category("DressesButton", duButtons, Buttons.dresses, Of("Dresses")),
            Category("TShirtButton", duButtons, Buttons.tshirt, Of("TShirt")),
            Category("BottomButton", duButtons, Buttons.bottom, Of("BottomParts")),
            Category("ShoesButton", duButtons, Buttons.shoes, Of("Shoes"), shoesBack.GetComponent<Animator>()),
            Category("PursesButton", duButtons, Buttons.purses, Of("Purses")),
            Category("VeilButton", duButtons, Buttons.veil, Of("HairAccessories3Front"), veilBack.GetComponent<Animator>()),
        };
        Btn("Back", duButtons, () => mm.SetNextMenu(main), () => gm.backDressUpClicked(true));
        // Next requests the photo screen before GameManager is told.
        Btn("Next", duButtons, () => mm.SetNextMenu(capture), () => gm.nextDressUpClicked(true));
        GameObject resetDressUp = Btn("ResetDressUp", duButtons, () => gm.resetDressUp());
        // This button is built hidden, like CancelScroll on the styling screen.
        GameObject cancelScrollDressUp = Hidden(Btn("CancelScrollDressUp", duButtons, CloseChoosers, () => gm.cancelScroll()));

        // Photo screen.
        foreach (var s in Slots(capture.gameObject, "Capture")) slots[s.Key] = s.Value;
        // The photo screen's slots are added to the shared dictionary with the Capture suffix.
        GameObject clearCapture = Hidden(Img("clearCapture", capture.gameObject, "clear_texture").gameObject);
        screenshots.framed = Img("Framed", capture.gameObject, "frame_empty");
        GameObject frame = Hidden(Img("FrameOverlay", capture.gameObject, "frame_flowers").gameObject);
        frameParticles.ps = Go("FrameParticles", capture.gameObject);
        frameParticles.ps.AddComponent<ParticleSystem>();
        GameObject capButtons = Go("Buttons", capture.gameObject);
        Btn("Camera", capButtons, () => screenshots.takePicture());
        // frameOn is captured by the listeners below. The first listener flips it, so the later
        // ones see the new value: the first click gives FrameOn(true) and PlayParticle, and the
        // second reverses both.
        bool frameOn = false;
        Btn("Frame", capButtons, () => frameOn = !frameOn, () => gm.toggleCapture(frame), () => gm.FrameOn(frameOn),
            () => { if (frameOn) frameParticles.PlayParticle(); else frameParticles.StopParticle(); });
        // fillWithData runs before SaveGirl.
        Btn("Save", capButtons, () => girl.fillWithData(), () => girl.SaveGirl());
        // The next menu is set first, and then the black screen is shown.
        Btn("Back", capButtons, () => mm.SetNextMenu(dressUp), () => mm.ShowMenu(blackScreen));
        // The capture is cleared and dress-up is reset before the screen switch is requested.
        Btn("StartOver", capButtons, () => gm.ClearCapture(), () => gm.resetDressUp(), () => mm.SetNextMenu(main), () => mm.ShowMenu(blackScreen));
        // Caption carries both a Button and a Text, which the type command needs: it sets the text
        // and then clicks.
        fb.description = Btn("Caption", capButtons, () => fb.SetDescription()).AddComponent<Text>();
        Btn("ShareFacebook", capButtons, () => fb.ShareTo("ShareToFacebook"));
        Btn("ShareInstagram", capButtons, () => fb.ShareTo("ShareToInstagram"));
        Btn("ShareTwitter", capButtons, () => fb.ShareTo("ShareToTwitter"));

        // Load screen: five slots.
        for (int i = 1; i <= 5; i++)
        {
            // save is declared inside the loop, so each button keeps its own file name, Save1.xml
            // to Save5.xml. The for variable i is shared by every iteration, so capturing it
            // directly would give every listener its final value, 6.
            string save = "Save" + i + ".xml";
            Btn("Save" + i, loadMenu.gameObject, () => girl.LoadGirl(save), () => mm.ShowMenu(main)).AddComponent<Image>();
        }
        Btn("Back", loadMenu.gameObject, () => mm.ShowMenu(main));

        // Top bar, always shown: coins, sound, rewards and the store.
        GameObject bar = Go("MENI prvi", canvas);
        // The bar sits directly on the canvas, outside every screen, so it stays listed whichever
        // screen is open.
        coins.text = Txt("CoinsLabel", bar, "0");
        coins.text.gameObject.AddComponent<Shadow>();
        GameObject soundButton = Btn("Sound", bar, () => audio.toggleAudio());
        audio.audioOff = Img("AudioOff", soundButton, "sound_off").gameObject;
        visit.visitPage = Btn("Visit", bar, () => visit.VisitPage());
        visit.arrVisitPage = new[] { "https://example.com/dressup/page1", "https://example.com/dressup/page2" };
        // The price texts are children of the reward buttons they belong to.
        prices.visitText = Txt("Text", visit.visitPage, "");
        download.downloadInstall = Btn("Download", bar, () => download.DownloadInstall());
        download.arrDownloadInstall = new[] { "https://example.com/apps/game1", "https://example.com/apps/game2" };
        prices.downloadText = Txt("Text", download.downloadInstall, "");
        fb.fbLoginButton = Btn("FacebookLogin", bar, () => fb.LogInToFacebook());
        prices.facebookText = Txt("Text", fb.fbLoginButton, "");
        ZenvirixCMS store = cms.GetComponent<ZenvirixCMS>();
        // The store buttons reach the ZenvirixCMS component added to the CMS object at the start
        // of Build.
        Btn("UnlockAll", bar, () => store.BuyUnlockAll());
        Btn("Dugme RemoveAds", bar, () => store.BuyRemoveAds());
        Btn("Dugme Restore", bar, () => store.Restore());
        Txt("IN App Holder IOS", bar, "");
        GameObject coinParticle = Go("CoinParticle", bar);
        coinParticle.AddComponent<ParticleSystem>();
        coinParticle.AddComponent<StopCoinParticle>();

        // Popups.
        Animator reward = Panel("RewardPopup", canvas);
        // Day1 to Day5 are built hidden and are passed to coins.Day1 to Day5 in the same order.
        GameObject[] days = Enumerable.Range(1, 5).Select(d => Hidden(Img("Day" + d, reward.gameObject, "day_mark").gameObject)).ToArray();
        // Claim runs four listeners in order, ending with the reward popup's animation.
        Btn("Claim", reward.gameObject, () => coins.PlayDay(), () => coins.addReward(),
            () => coinParticle.GetComponent<ParticleSystem>().Play(), () => mm.PlayStopInAnimation(reward));
        Animator last = Panel("LastDesignPopup", canvas);
        Btn("LoadLastDesign", last.gameObject, () => girl.loadLastDesign(), () => mm.PlayStopInAnimation(last));
        Btn("ExitLastDesign", last.gameObject, () => mm.PlayStopInAnimation(last));
        Animator exit = Panel("ExitPopup", canvas);
        Btn("Yes", exit.gameObject, () => gm.ExitApp());
        Btn("No", exit.gameObject, () => mm.PlayStopInAnimation(exit));
        Animator buy = Panel("BuyPanel", canvas);
        // The buy image has four nested layers.
        coins.buyDressUp = Layers("BuyImage", buy.gameObject, "clear_texture/clear_texture/clear_texture/clear_texture");
        coins.buyBackShoes = Img("BuyBackShoes", buy.gameObject, "clear_texture");
        coins.buyValue = Txt("BuyValue", buy.gameObject, "0");
        Btn("Buy", buy.gameObject, () => coins.buyItem(), () => mm.PlayStopInAnimation(buy));
        Btn("Cancel", buy.gameObject, () => coins.cancelBuy(), () => mm.PlayStopInAnimation(buy));
        Animator success = Panel("SuccessPopup", canvas);
        success.gameObject.AddComponent<DisableSavedNotification>();
        Animator failed = Panel("FailedPopup", canvas);
        Btn("OK", failed.gameObject, () => mm.PlayStopInAnimation(failed));
        // This hidden text is left unassigned to any script field.
        Hidden(Txt("HiddenHint", canvas, "").gameObject).AddComponent<Shadow>();

        // Inspector fields.
        foreach (var f in typeof(ObjectContainer).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            // Reflection sets every public GameObject field of ObjectContainer whose name equals a
            // slot key, e.g. dressesContainerDressUp. Fields with no matching key are left as they
            // are; the previews and clear images are assigned by hand below.
            if (slots.TryGetValue(f.Name, out GameObject slot)) f.SetValue(oc, slot);
        }
        oc.girlContainerPreview = girlPreview;
        oc.handsContainerPreview = handsPreview;
        oc.makeUpContainerPreview = makeUpPreview;
        oc.clearDressUp = clearDressUp;
        oc.clearCapture = clearCapture;
        oc.buyPanelDressUp = buy.gameObject;

        // The hair strip comes first, followed by the twelve dress-up strips in build order.
        prices.scrolls = dressStrips.Prepend(hair.gameObject).ToArray();
        (prices.hairstyle, prices.bottom, prices.shoes, prices.dresses, prices.belts, prices.tshirt, prices.necklace) = (40, 25, 30, 50, 20, 20, 15);
        (prices.glasses, prices.purses, prices.earings, prices.hairAcces, prices.bracelets, prices.makeUp, prices.veil) = (20, 35, 10, 25, 15, 10, 60);
        (prices.startingCoins, prices.rewardVisit, prices.rewardDownload, prices.rewardFacebook) = (100, 20, 30, 50);

        // Shorthand for a strip's content by its key.
        GameObject Content(string strip) { return strips[strip].scrollContent; }
        girl.girlScrollContent = girlContent;
        girl.handsScrollContent = handsContent;
        girl.makeupScrollContent = makeUpContent;
        girl.hairScrollContent = Content("HairstylePanel");
        girl.bottomScrollContent = Content("BottomParts");
        girl.shoesScrollContent = Content("Shoes");
        // The back contents come from the two background components rather than from strips.
        girl.shoesBackScrollContent = sb.scrollContent;
        girl.dressesScrollContent = Content("Dresses");
        girl.beltsScrollContent = Content("Belts");
        girl.tshirtScrollContent = Content("TShirt");
        girl.necklaceScrollContent = Content("Necklace");
        girl.glassesScrollContent = Content("Glasses");
        girl.pursesScrollContent = Content("Purses");
        girl.earingsScrollContent = Content("Earings");
        girl.hairaccessScrollContent = Content("HairAccessories");
        girl.braceletsScrollContent = Content("Bracelets");
        girl.hairaccess3FrontScrollContent = Content("HairAccessories3Front");
        girl.hairaccess3BackScrollContent = cb.scrollContent;
        girl.success = success;
        girl.failed = failed;
        girl.lDesign = last;

        // The default sprites are new Sprite objects with the same names the styling slots start
        // with.
        gm.girlDefault = new Sprite("body_light");
        gm.handDefault = new Sprite("hands_light");
        gm.hairDefault = new Sprite("hair_long");
        gm.makeUpDefault = new Sprite("makeup_none");
        gm.loadButton = loadButton;
        gm.resetButton = resetButton;
        gm.resetButtonDressUp = resetDressUp;
        gm.cancelScrollButton = cancelScroll;
        gm.cancelScrollButtonDressUp = cancelScrollDressUp;
        gm.makeUpContent = makeUpContent;
        gm.load = loadMenu;
        gm.exit = exit;
        gm.blackScreen = blackScreen;
        // The twelve dress-up category buttons come first, then SkinTone, MakeUp and Hair, which
        // are looked up by name under the styling screen's Buttons; fifteen buttons in all.
        gm.listButtons = categories.Concat(new[] { "SkinTone", "MakeUp", "Hair" }.Select(n => mainButtons.transform.Find(n).gameObject))
            .Select(b => b.GetComponent<Button>()).ToArray();

        coins.speedOfCoinsChanging = 200;
        // The reward popup's Animator and the buy panel's Animator are both handed to
        // CoinsManager.
        coins.animator = reward;
        coins.animatorBuyDressUp = buy;
        (coins.Day1, coins.Day2, coins.Day3, coins.Day4, coins.Day5) = (days[0], days[1], days[2], days[3], days[4]);
        (coins.rewardDay1, coins.rewardDay2, coins.rewardDay3, coins.rewardDay4, coins.rewardDay5) = (10, 20, 30, 40, 50);
    }
}
