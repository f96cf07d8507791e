/*
 * Saves and restores a dressed-up character as sprite names and colours, and keeps up to five
 * numbered saves with optional thumbnails. Awake gathers the catalogue Image components under each
 * scroll panel. Start fetches the ObjectContainer, MenuManager and GameManager singletons that the
 * other methods rely on. Girl.fillWithData reads the capture containers into 66 positional XML
 * elements, Save writes them under persistentDataPath, and Load reads them back by index, so both
 * sides must keep the same order. LoadGirl matches each stored name against the catalogue sprites
 * and copies the sprite, colour and nested pattern layers into the dress-up containers, while
 * pausing the app writes lastDesign.xml and a PlayerPrefs flag that lastDesign consumes.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System;
public class GirlClass :MonoBehaviour {

    /// <summary>
    /// Static so the nested Girl class can reach the capture containers through it. It is assigned
    /// in Start, so Girl.fillWithData and LoadGirl both need Start to have run before they are
    /// called.
    /// </summary>
    static ObjectContainer objC;

    /// <summary>
    /// Null until Start runs. saveLastDesign tests it, so a pause that arrives before Start has run
    /// saves nothing.
    /// </summary>
    GameManager gm;

    /// <summary>
    /// Assigned in Awake, so other scripts can use it from their own Start onward. If several
    /// instances exist, the last one to wake is the one stored here.
    /// </summary>
    public static GirlClass instance;

    /// <summary>
    /// Scratch value for Color.TryParseHexString, shared by every colour lookup in LoadGirl. Each
    /// lookup parses into it and then assigns it to an Image straight away, so no value is meant to
    /// carry over between categories.
    /// </summary>
    Color color;
    /// <summary>
    /// The design that SaveGirl writes. fillWithData fills it from the capture containers. LoadGirl
    /// also overwrites it, because Load returns this same object, so after a load SaveGirl writes
    /// the loaded design unless fillWithData runs again.
    /// </summary>
    Girl g;
    /// <summary>
    /// Scratch buffer for the thumbnail step in SaveGirl. It is reused by every slot branch and
    /// holds the last PNG bytes written.
    /// </summary>
    byte[] fileData;
    /// <summary>
    /// Holds the thumbnail only while it is scaled and encoded. SaveGirl destroys it before the
    /// bytes are written to disk.
    /// </summary>
    Texture2D tex;
	/// <summary>
	/// Parent objects of the catalogue items. Awake turns every direct child except the one named
	/// BgHolder into an entry of the matching Image array.
	/// </summary>
	public GameObject girlScrollContent;
	public GameObject makeupScrollContent;
	public GameObject bottomScrollContent;
	public GameObject shoesScrollContent;
    public GameObject shoesBackScrollContent;
	public GameObject dressesScrollContent;
	public GameObject beltsScrollContent;
	public GameObject tshirtScrollContent;
	public GameObject necklaceScrollContent;
	public GameObject glassesScrollContent;
	public GameObject pursesScrollContent;
	public GameObject hairScrollContent;
	public GameObject earingsScrollContent;
	public GameObject hairaccessScrollContent;
    /// <summary>
    /// The front and back panels of this accessory group feed veilImages and veilBackImages, which
    /// LoadGirl matches against Girl.veil.
    /// </summary>
    public GameObject hairaccess3FrontScrollContent;
    public GameObject hairaccess3BackScrollContent;
    public GameObject handsScrollContent;
	public GameObject braceletsScrollContent;
	/// <summary>
	/// Catalogue arrays kept in hierarchy order. An entry is null when a child has no Image
	/// component, which is why every loop in LoadGirl tests for null before it reads the sprite.
	/// </summary>
	Image[] girlImages;
	Image[] makeupImages;
	Image[] bottomImages;
	Image[] shoesImages;
    Image[] shoesBackImages;
    Image[] veilImages;
    Image[] veilBackImages;
	Image[] dressesImages;
	Image[] beltsImages;
	Image[] tshirtImages;
	Image[] necklaceImages;
	Image[] glassesImages;
	Image[] pursesImages;
	Image[] hairImages;
	Image[] earingsImages;
	Image[] hairaccessImages;
	Image[] handsImages;
	Image[] braceletsImages;

    MenuManager mm;
    /// <summary>
    /// Played by SaveGirl when a slot was written.
    /// </summary>
    public Animator success;
    /// <summary>
    /// Played by SaveGirl when all five slots are taken.
    /// </summary>
    public Animator failed;
    /// <summary>
    /// The prompt that lastDesign opens once after a saved pause.
    /// </summary>
    public Animator lDesign;
    /// <summary>
    /// Builds the catalogue arrays from inspector references only, so it needs nothing from the
    /// other singletons. The makeup panel must be gathered before getMakeUpImages swaps each of its
    /// entries for the nested image.
    /// </summary>
    private void Awake()
	{
        instance = this;
		girlImages = getImages(girlScrollContent,girlImages);
		makeupImages = getImages(makeupScrollContent,makeupImages);
		makeupImages = getMakeUpImages(makeupImages);
		bottomImages = getImages(bottomScrollContent,bottomImages);
		shoesImages = getImages(shoesScrollContent,shoesImages);
        shoesBackImages = getImages(shoesBackScrollContent, shoesBackImages);
		dressesImages = getImages(dressesScrollContent,dressesImages);
		beltsImages = getImages(beltsScrollContent,beltsImages);
		tshirtImages = getImages(tshirtScrollContent,tshirtImages);
		necklaceImages = getImages(necklaceScrollContent,necklaceImages);
		glassesImages = getImages(glassesScrollContent,glassesImages);
		pursesImages = getImages(pursesScrollContent,pursesImages);
		hairImages = getImages(hairScrollContent,hairImages);
		earingsImages = getImages(earingsScrollContent,earingsImages);
		hairaccessImages = getImages(hairaccessScrollContent,hairaccessImages);
		handsImages = getImages(handsScrollContent,handsImages);
		braceletsImages = getImages(braceletsScrollContent,braceletsImages);
        veilImages = getImages(hairaccess3FrontScrollContent, veilImages);
        veilBackImages = getImages(hairaccess3BackScrollContent, veilBackImages);
    }

	/// <summary>
	/// Fetches the other singletons here rather than in Awake. Unity runs Awake on all scene
	/// objects loaded together before any Start, so their instance fields are set by this point.
	/// </summary>
	void Start() {
        objC = ObjectContainer.instance;
        mm = MenuManager.instance;
        gm = GameManager.instance;
        g = new Girl();
        color = new Color();

    }

	/// <summary>
	/// Ignores the array passed in and returns a new one built from the panel's direct children in
	/// hierarchy order, skipping BgHolder. Example: children BgHolder, A and B give a two-element
	/// array holding A's Image and B's Image. A panel with only BgHolder gives an empty array, and
	/// LoadGirl's loop over it then writes nothing.
	/// </summary>
	public Image[] getImages(GameObject scrollContent, Image[] images)
	{
		System.Collections.ArrayList temp = new System.Collections.ArrayList ();
		foreach (Transform child in scrollContent.transform) {
			if (child.name != "BgHolder") {
				// GetComponent yields null for a child without an Image, and that null is kept as
				// an entry.
				temp.Add (child.gameObject.GetComponent<Image> ());
			}
		}
		// Copies the untyped list into a typed array. The cast also succeeds for null entries.
		images = new Image[temp.Count];
		for (int i = 0; i < images.Length; i++) {
			images [i] = (Image)temp [i];
		}
	return images;	
	}
	/// <summary>
	/// Replaces each makeup entry in place with the Image at child path Image/Image, so LoadGirl
	/// compares makeup names against that nested sprite rather than against the button itself. The
	/// same array is returned. If an entry lacks either level, Find returns null and the chained
	/// .transform throws.
	/// </summary>
	public Image[] getMakeUpImages(Image[] images)
	{
		for (int i = 0; i < images.Length ; i++) {
			images [i] = images [i].transform.Find ("Image").transform.Find ("Image").GetComponent<Image> ();
		}
		return images;
	}
    /// <summary>
    /// Unity calls this with true when the app goes to the background. At that point the current
    /// design is written out so it can be offered again later. A resume only logs.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus){
            Debug.Log("pauzirano");
            saveLastDesign();
        }else
        {
            Debug.Log("ne pauzirano");
        }
    }
    /// <summary>
    /// Opens the lDesign prompt once per saved pause. The flag set by saveLastDesign is cleared and
    /// written to disk right away, so a second call does nothing until the next pause sets it
    /// again.
    /// </summary>
    public void lastDesign()
    {
        if (PlayerPrefs.GetInt("LastDesign", 0) == 1)
        {
            mm.PlayOpenInAnimation(lDesign);
            PlayerPrefs.SetInt("LastDesign", 0);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Uses the same path as the numbered saves: it clears the dress-up and overwrites g with the
    /// contents of lastDesign.xml. If the file is missing, XElement.Load throws.
    /// </summary>
    public void loadLastDesign()
    {
        LoadGirl("lastDesign.xml");
    }
    public void saveLastDesign()
    {
        // A local Girl that hides the field, so the design held in g for SaveGirl is left
        // untouched.
        Girl g = new Girl();
        // gm and mm are both set in the same Start call, and mm.CurrentMenu is read inside this
        // block.
        if (gm != null)
        {
            // These gm calls run before fillWithData reads the capture containers, so whatever
            // they update for the open menu is part of the saved design. From MainCustomGirl both
            // calls run, from MainDressUp only dressUpOver runs, and from any other menu neither
            // runs.
            if (mm.CurrentMenu.name == "MainCustomGirl")
            {
                gm.mainOver();
                gm.dressUpOver();
            }
            if (mm.CurrentMenu.name == "MainDressUp")
            {
                gm.dressUpOver();
            }
            g.fillWithData();
            // Overwrites the previous lastDesign.xml each time the app is paused.
            g.Save(Path.Combine(Application.persistentDataPath, "lastDesign.xml"));            
            // The flag tells lastDesign to show its prompt. PlayerPrefs.Save writes it to disk
            // now, so it survives if the process is ended while in the background.
            PlayerPrefs.SetInt("LastDesign", 1);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Writes g to the first free numbered slot from 1 to 5, and plays the failed animation when
    /// all five flags are 1. Example: the Save1 and Save2 flags are 1 and Save3 is unset, so
    /// Save3.xml is written, Save3 is set to 1, and Save3.png is made from temp.png if that file
    /// exists. g is written as it stands, so fillWithData or LoadGirl must have filled it first; a
    /// Girl that was never filled writes only an empty root element.
    /// </summary>
    public void SaveGirl()
	{
        // A slot counts as taken only when its PlayerPrefs flag is exactly 1. The check does not
        // look at whether the XML file exists.
        if (PlayerPrefs.GetInt("Save1", 0) != 1)
        {
            g.Save(Path.Combine(Application.persistentDataPath, "Save1.xml"));
            PlayerPrefs.SetInt("Save1", 1);
            // The thumbnail is optional. Without temp.png the slot still gets its XML file and its
            // flag, but no PNG.
            if (File.Exists(Path.Combine(Application.persistentDataPath, "temp.png")))
            {
                fileData = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "temp.png"));
                // The 2x2 size is a placeholder, because LoadImage resizes the texture to the
                // decoded image.
                tex = new Texture2D(2, 2);
                tex.LoadImage(fileData);
                // Asks for a third of each side, using integer division. A 1080x1920 capture gives
                // 360x640, and 1000x1000 gives 333x333.
                TextureScale.Bilinear(tex, tex.width / 3, tex.height / 3);
                // Encodes the texture at whatever size it has after scaling. The texture is then
                // destroyed so its native memory is freed at once instead of being held until the
                // scene unloads.
                fileData = tex.EncodeToPNG();
                Destroy(tex);
                // The slot number in the PNG name matches the XML written above, so SaveN.xml and
                // SaveN.png belong together.
                File.WriteAllBytes(Application.persistentDataPath + "/Save1.png", fileData);
            }
            mm.PlayOpenInAnimation(success);

        }
        else
            if (PlayerPrefs.GetInt("Save2", 0) != 1)
        {
            // The same steps as slot 1, with 2 in every file name and flag. Slots 3 to 5 below
            // repeat them with their own numbers.
            g.Save(Path.Combine(Application.persistentDataPath, "Save2.xml"));
            PlayerPrefs.SetInt("Save2", 1);
            if (File.Exists(Path.Combine(Application.persistentDataPath, "temp.png")))
            {
                fileData = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "temp.png"));
                tex = new Texture2D(2, 2);
                tex.LoadImage(fileData);
                TextureScale.Bilinear(tex, tex.width / 3, tex.height / 3);
                fileData = tex.EncodeToPNG();
                Destroy(tex);
                File.WriteAllBytes(Application.persistentDataPath + "/Save2.png", fileData);
            }
            mm.PlayOpenInAnimation(success);
        }
        else
            if (PlayerPrefs.GetInt("Save3", 0) != 1)
        {
            g.Save(Path.Combine(Application.persistentDataPath, "Save3.xml"));
            PlayerPrefs.SetInt("Save3", 1);
            if (File.Exists(Path.Combine(Application.persistentDataPath, "temp.png")))
            {
                fileData = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "temp.png"));
                tex = new Texture2D(2, 2);
                tex.LoadImage(fileData);
                TextureScale.Bilinear(tex, tex.width / 3, tex.height / 3);
                fileData = tex.EncodeToPNG();
                Destroy(tex);
                File.WriteAllBytes(Application.persistentDataPath + "/Save3.png", fileData);
            }
            mm.PlayOpenInAnimation(success);
        }
        else
                if (PlayerPrefs.GetInt("Save4", 0) != 1)
        {
            g.Save(Path.Combine(Application.persistentDataPath, "Save4.xml"));
            PlayerPrefs.SetInt("Save4", 1);
            if (File.Exists(Path.Combine(Application.persistentDataPath, "temp.png")))
            {
                fileData = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "temp.png"));
                tex = new Texture2D(2, 2);
                tex.LoadImage(fileData);
                TextureScale.Bilinear(tex, tex.width / 3, tex.height / 3);
                fileData = tex.EncodeToPNG();
                Destroy(tex);
                File.WriteAllBytes(Application.persistentDataPath + "/Save4.png", fileData);
            }
            mm.PlayOpenInAnimation(success);
        }
        else
            if (PlayerPrefs.GetInt("Save5", 0) != 1)
        {
            g.Save(Path.Combine(Application.persistentDataPath, "Save5.xml"));
            PlayerPrefs.SetInt("Save5", 1);
            if (File.Exists(Path.Combine(Application.persistentDataPath, "temp.png")))
            {
                fileData = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "temp.png"));
                tex = new Texture2D(2, 2);
                tex.LoadImage(fileData);
                TextureScale.Bilinear(tex, tex.width / 3, tex.height / 3);
                fileData = tex.EncodeToPNG();
                Destroy(tex);
                File.WriteAllBytes(Application.persistentDataPath + "/Save5.png", fileData);
            }
            mm.PlayOpenInAnimation(success);
            PlayerPrefs.Save();
        }

        else
        {
            // Reached only when all five flags are 1. No file or flag is written.
            mm.PlayOpenInAnimation(failed);
        }
    }
	/// <summary>
	/// Restores a design from a file under persistentDataPath. After gm.ClearDressUp, g.Load
	/// overwrites g and returns it, so girl and g are the same object. Each catalogue array is then
	/// scanned; where an entry's sprite name equals the stored name, its sprite and stored colour
	/// go into the matching container, followed by nested pattern layers when the entry has a child
	/// named Image. Containers of categories with no matching entry are not written here.
	/// </summary>
	public void LoadGirl(string save)
	{
        // Called before the file is read. If Load throws, this call has already run and no
        // container below has been touched.
        gm.ClearDressUp();
        Girl girl = g.Load(Path.Combine(Application.persistentDataPath, save));
		// No break here: every entry with the stored name is applied, so when names repeat, the
		// last entry wins. Hair, hands, body and makeup go to both the main and the dress-up
		// containers; the clothing categories below go only to the dress-up ones.
		foreach (Image image in hairImages) {
			if (image != null && image.sprite.name == girl.hair) {
				// hairColor came from ToHexStringRGBA in fillWithData. The parsed value lands in
				// the shared color field and is copied to both hair containers.
				Color.TryParseHexString (girl.hairColor, ref color);
				objC.hairContainer.GetComponent<Image> ().sprite = image.sprite;
				objC.hairContainer.GetComponent<Image> ().color = color;
                objC.hairContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                objC.hairContainerDressUp.GetComponent<Image>().color = color;
			}
		}
		foreach (Image image in handsImages) {
			if (image != null && image.sprite.name == girl.hands) {
				objC.handsContainer.GetComponent<Image> ().sprite = image.sprite;
                objC.handsContainerDressUp.GetComponent<Image>().sprite = image.sprite;
			}
		}
		foreach (Image image in girlImages) {
			if (image != null && image.sprite.name == girl.girl) {
				objC.girlContainer.GetComponent<Image> ().sprite = image.sprite;
                objC.girlContainerDressUp.GetComponent<Image>().sprite = image.sprite;
            }
		}
		// Entries here are the nested images from getMakeUpImages, so Find looks one level below
		// them. Only makeup[0] is compared. The second layer is taken from the matched entry's own
		// child, or set to the clear sprite when there is no child; it is not matched against
		// makeup[1].
		foreach (Image image in makeupImages) {
			if (image != null && image.sprite.name == girl.makeup [0]) {
				objC.makeUpContainer.GetComponent<Image> ().sprite = image.sprite;
                objC.makeUpContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.makeUpContainer.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
                    temp = objC.makeUpContainerDressUp.GetComponent<Image>().transform.Find("Image").gameObject;
                    temp.GetComponent<Image>().sprite = temp2.GetComponent<Image>().sprite;
                } else {
					GameObject temp2 = objC.makeUpContainer.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
                    temp2 = objC.makeUpContainerDressUp.GetComponent<Image>().transform.Find("Image").gameObject;
                    temp2.GetComponent<Image>().sprite = objC.clearDressUp.GetComponent<Image>().sprite; 
                }
			}
		}
		// Pattern loops like this one match the base sprite by name, then accept the pattern only
		// if the entry's child sprite equals bottom[2]. A value of clear_texture blanks the
		// container's child with the clear sprite instead. Either outcome stops the scan. If the
		// child exists but shows a different sprite, scanning goes on, so a later entry with the
		// same base name and the right child can still supply the pattern.
		foreach (Image image in bottomImages) {
			if (image != null && image.sprite.name == girl.bottom [0]) {
				Color.TryParseHexString (girl.bottom [1], ref color);
				objC.bottomPartsContainerDressUp.GetComponent<Image> ().color = color;
                objC.bottomPartsContainerDressUp.GetComponent<Image>().sprite = image.sprite;
		        // Bottoms, dresses, belts and t-shirts have their container switched on when they
		        // match. The other categories only get sprite and colour.
		        objC.bottomPartsContainerDressUp.SetActive(true);
                // Example: bottom holds skirtA, colour c1, dots and colour c2. An entry named
                // skirtA whose child shows dots colours the skirt c1, puts dots on the container's
                // child in c2, and breaks.
                if (image.transform.Find ("Image") != null && girl.bottom [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.bottom [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.bottomPartsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.bottom [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.bottom [2] == "clear_texture") {
					GameObject temp2 = objC.bottomPartsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		// Front shoes follow the same two-layer rules as bottoms, but the container is not
		// switched on here.
		foreach (Image image in shoesImages) {
			if (image != null && image.sprite.name == girl.shoes [0]) {
				Color.TryParseHexString (girl.shoes [1], ref color);
				objC.shoesContainerDressUp.GetComponent<Image> ().color = color;
                objC.shoesContainerDressUp.GetComponent<Image>().sprite = image.sprite;
				if (image.transform.Find ("Image") != null && girl.shoes [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.shoes [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.shoesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.shoes [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.shoes [2] == "clear_texture") {
					GameObject temp2 = objC.shoesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		// The back piece is matched separately against shoes[4] and coloured with shoes[5]. It has
		// no pattern layer and no break, so the last matching entry wins.
		foreach (Image image in shoesBackImages) {
			if (image != null && image.sprite.name == girl.shoes [4]) {
				Color.TryParseHexString (girl.shoes [5], ref color);
				objC.shoesContainerBackDressUp.GetComponent<Image> ().color = color;
                objC.shoesContainerBackDressUp.GetComponent<Image>().sprite = image.sprite;
			}
		}
		// Dresses carry three layers: base in slots 0 and 1, child in slots 2 and 3, and
		// grandchild in slots 4 and 5, read from the entry's Image/Image path. When both pattern
		// layers match, no break runs, so later entries with the same base name are still examined
		// and may apply their own layers again.
		foreach (Image image in dressesImages) {
			if (image != null && image.sprite.name == girl.dresses [0]) {
				Color.TryParseHexString (girl.dresses [1], ref color);
				objC.dressesContainerDressUp.GetComponent<Image> ().color = color;
                objC.dressesContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                objC.dressesContainerDressUp.SetActive(true);
				if (image.transform.Find ("Image") != null && girl.dresses [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.dresses [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.dressesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.dresses [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					// The grandchild layer is tried only after the child layer matched, and it is
					// written to the container's Image/Image.
					if (temp.transform.Find ("Image") != null && girl.dresses [4] != "clear_texture" && temp.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.dresses [4]) {
						GameObject temp3 = temp.transform.Find ("Image").gameObject;
						GameObject temp4 = objC.dressesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
						GameObject temp5 = temp4.GetComponent<Image> ().transform.Find ("Image").gameObject;
						temp5.GetComponent<Image> ().sprite = temp3.GetComponent<Image> ().sprite;
						Color.TryParseHexString (girl.dresses [5], ref color);
						temp5.GetComponent<Image> ().color = color;
					}
					// A clear_texture grandchild blanks the container's Image/Image and ends the
					// scan. The child layer set just above stays as it was.
					if (temp.transform.Find ("Image") != null && girl.dresses [4] == "clear_texture") {
						GameObject temp5 = objC.dressesContainerDressUp.GetComponent<Image> ().transform.Find ("Image/Image").gameObject;
						temp5.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
						break;
					}
				}
				// Runs when the child layer is clear_texture. Only the container's direct child is
				// blanked; its grandchild is not written by this loop.
				if (image.transform.Find ("Image") != null && girl.dresses [2] == "clear_texture") {
					GameObject temp2 = objC.dressesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}

			}
		}
		// Same three-layer rules as dresses, with belts[4] and belts[5] for the innermost layer.
		foreach (Image image in beltsImages) {
			if (image != null && image.sprite.name == girl.belts [0]) {
				Color.TryParseHexString (girl.belts [1], ref color);
				objC.beltsContainerDressUp.GetComponent<Image> ().color = color;
                objC.beltsContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                objC.beltsContainerDressUp.SetActive(true);
                if (image.transform.Find ("Image") != null && girl.belts [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.belts [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.beltsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.belts [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					if (temp.transform.Find ("Image") != null && girl.belts [4] != "clear_texture" && temp.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.belts [4]) {
						GameObject temp3 = temp.transform.Find ("Image").gameObject;
						GameObject temp4 = objC.beltsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
						GameObject temp5 = temp4.GetComponent<Image> ().transform.Find ("Image").gameObject;
						temp5.GetComponent<Image> ().sprite = temp3.GetComponent<Image> ().sprite;
						Color.TryParseHexString (girl.belts [5], ref color);
						temp5.GetComponent<Image> ().color = color;
					}
					if (temp.transform.Find ("Image") != null && girl.belts [4] == "clear_texture") {
						GameObject temp5 = objC.beltsContainerDressUp.GetComponent<Image> ().transform.Find ("Image/Image").gameObject;
						temp5.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
						break;
					}
				}
				if (image.transform.Find ("Image") != null && girl.belts [2] == "clear_texture") {
					GameObject temp2 = objC.beltsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		// Two layers only. The second test is a plain if rather than else-if, but the first branch
		// always breaks, so the two branches never both run.
		foreach (Image image in tshirtImages) {
			if (image != null && image.sprite.name == girl.tshirt [0]) {
				Color.TryParseHexString (girl.tshirt [1], ref color);
				objC.tshirtContainerDressUp.GetComponent<Image> ().color = color;
                objC.tshirtContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                objC.tshirtContainerDressUp.SetActive(true);
                if (image.transform.Find ("Image") != null && girl.tshirt [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.tshirt [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.tshirtContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.tshirt [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				}
				if (image.transform.Find ("Image") != null && girl.tshirt [2] == "clear_texture") {
					GameObject temp2 = objC.tshirtContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		// Necklaces, glasses, earrings, hair accessories, bracelets and the front veil follow the
		// two-layer rules of bottoms, without switching their container on.
		foreach (Image image in necklaceImages) {
			if (image != null && image.sprite.name == girl.necklace [0]) {
				Color.TryParseHexString (girl.necklace [1], ref color);
				objC.necklaceContainerDressUp.GetComponent<Image> ().color = color;
                objC.necklaceContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null && girl.necklace [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.necklace [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.necklaceContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.necklace [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.necklace [2] == "clear_texture") {
					GameObject temp2 = objC.necklaceContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		foreach (Image image in glassesImages) {
			if (image != null && image.sprite.name == girl.glasses [0]) {
				Color.TryParseHexString (girl.glasses [1], ref color);
				objC.glassesContainerDressUp.GetComponent<Image> ().color = color;
                objC.glassesContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null && girl.glasses [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.glasses [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.glassesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.glasses [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.glasses [2] == "clear_texture") {
					GameObject temp2 = objC.glassesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		// Purses go four levels deep. purses[6] and purses[7] describe the Image/Image/Image
		// layer, read from the entry's great-grandchild. Each deeper layer is tried only after the
		// one above it matched.
		foreach (Image image in pursesImages) {
			if (image != null && image.sprite.name == girl.purses [0]) {
				Color.TryParseHexString (girl.purses [1], ref color);
				objC.pursesContainerDressUp.GetComponent<Image> ().color = color;
                objC.pursesContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null && girl.purses [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.purses [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.pursesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.purses [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					if (temp.transform.Find ("Image") != null && girl.purses [4] != "clear_texture" && temp.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.purses [4]) {
						GameObject temp3 = temp.transform.Find ("Image").gameObject;
						GameObject temp4 = objC.pursesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
						GameObject temp5 = temp4.GetComponent<Image> ().transform.Find ("Image").gameObject;
						temp5.GetComponent<Image> ().sprite = temp3.GetComponent<Image> ().sprite;
						Color.TryParseHexString (girl.purses [5], ref color);
						temp5.GetComponent<Image> ().color = color;
						if (temp3.transform.Find ("Image") != null && girl.purses [6] != "clear_texture" && temp3.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.purses [6]) {
							GameObject temp6 = temp3.transform.Find ("Image").gameObject;
							GameObject temp7 = objC.pursesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
							GameObject temp8 = temp7.GetComponent<Image> ().transform.Find ("Image").gameObject;
							GameObject temp9 = temp8.GetComponent<Image> ().transform.Find ("Image").gameObject;
							temp9.GetComponent<Image> ().sprite = temp6.GetComponent<Image> ().sprite;
							Color.TryParseHexString (girl.purses [7], ref color);
							temp9.GetComponent<Image> ().color = color;

						}
						// Inside this block temp's child is known to exist, so this branch depends
						// only on purses[6] being clear_texture. It blanks the container's third
						// nested layer and ends the scan.
						if (temp.transform.Find ("Image") != null && girl.purses [6] == "clear_texture") {
							GameObject temp7 = objC.pursesContainerDressUp.GetComponent<Image> ().transform.Find ("Image/Image/Image").gameObject;
							temp7.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
							break;
						}
					}
					// A clear_texture in the second pattern blanks Image/Image and ends the scan;
					// the third layer is left as it was.
					if (temp.transform.Find ("Image") != null && girl.purses [4] == "clear_texture") {
						GameObject temp5 = objC.pursesContainerDressUp.GetComponent<Image> ().transform.Find ("Image/Image").gameObject;
						temp5.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
						break;
					}
				}
				if (image.transform.Find ("Image") != null && girl.purses [2] == "clear_texture") {
					GameObject temp2 = objC.pursesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		foreach (Image image in earingsImages) {
			if (image != null && image.sprite.name == girl.earings [0]) {
				Color.TryParseHexString (girl.earings [1], ref color);
				objC.earingsContainerDressUp.GetComponent<Image> ().color = color;
                objC.earingsContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null && girl.earings [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.earings [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.earingsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.earings [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.earings [2] == "clear_texture") {
					GameObject temp2 = objC.earingsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		foreach (Image image in hairaccessImages) {
			if (image != null && image.sprite.name == girl.hairaccess [0]) {
				Color.TryParseHexString (girl.hairaccess [1], ref color);
				objC.hairAccessoriesContainerDressUp.GetComponent<Image> ().color = color;
                objC.hairAccessoriesContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null && girl.hairaccess [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.hairaccess [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.hairAccessoriesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.hairaccess [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.hairaccess [2] == "clear_texture") {
					GameObject temp2 = objC.hairAccessoriesContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}
		foreach (Image image in braceletsImages) {
			if (image != null && image.sprite.name == girl.bracelets [0]) {
				Color.TryParseHexString (girl.bracelets [1], ref color);
				objC.braceletsContainerDressUp.GetComponent<Image> ().color = color;
                objC.braceletsContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find ("Image") != null && girl.bracelets [2] != "clear_texture" && image.transform.Find ("Image").GetComponent<Image> ().sprite.name == girl.bracelets [2]) {
					GameObject temp = image.transform.Find ("Image").gameObject;
					GameObject temp2 = objC.braceletsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = temp.GetComponent<Image> ().sprite;
					Color.TryParseHexString (girl.bracelets [3], ref color);
					temp2.GetComponent<Image> ().color = color;
					break;
				} else if (image.transform.Find ("Image") != null && girl.bracelets [2] == "clear_texture") {
					GameObject temp2 = objC.braceletsContainerDressUp.GetComponent<Image> ().transform.Find ("Image").gameObject;
					temp2.GetComponent<Image> ().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
					break;
				}
			}
		}

        // The front veil uses veil[0] to veil[3] against the front panel's entries, with the usual
        // two-layer rules.
        foreach (Image image in veilImages)
        {
            if (image != null && image.sprite.name == girl.veil[0])
            {
                Color.TryParseHexString(girl.veil[1], ref color);
                objC.hairAccessories3FrontContainerDressUp.GetComponent<Image>().color = color;
                objC.hairAccessories3FrontContainerDressUp.GetComponent<Image>().sprite = image.sprite;
                if (image.transform.Find("Image") != null && girl.veil[2] != "clear_texture" && image.transform.Find("Image").GetComponent<Image>().sprite.name == girl.veil[2])
                {
                    GameObject temp = image.transform.Find("Image").gameObject;
                    GameObject temp2 = objC.hairAccessories3FrontContainerDressUp.GetComponent<Image>().transform.Find("Image").gameObject;
                    temp2.GetComponent<Image>().sprite = temp.GetComponent<Image>().sprite;
                    Color.TryParseHexString(girl.veil[3], ref color);
                    temp2.GetComponent<Image>().color = color;
                    break;
                }
                else if (image.transform.Find("Image") != null && girl.veil[2] == "clear_texture")
                {
                    GameObject temp2 = objC.hairAccessories3FrontContainerDressUp.GetComponent<Image>().transform.Find("Image").gameObject;
                    temp2.GetComponent<Image>().sprite = objC.clearDressUp.GetComponent<Image>().sprite;
                    break;
                }
            }
        }
        // The back veil is matched on veil[4] and coloured with veil[5]. Like the back shoes, it
        // has no pattern layer and no break.
        foreach (Image image in veilBackImages)
        {
            if (image != null && image.sprite.name == girl.veil[4])
            {
                Color.TryParseHexString(girl.veil[5], ref color);
                objC.hairAccessories3BackContainerDressUp.GetComponent<Image>().color = color;
                objC.hairAccessories3BackContainerDressUp.GetComponent<Image>().sprite = image.sprite;
            }

        }

    }

	/// <summary>
	/// Fills the shared g from the capture containers. Call this before SaveGirl so the numbered
	/// save matches what is on screen.
	/// </summary>
	public void fillWithData()
    {
        g.fillWithData();
    }
	/// <summary>
	/// Plain data holder for one design: sprite names and hex colours per category, plus the XML
	/// tree that Save writes. Array slots come in name-and-colour pairs, outermost layer first.
	/// Length 4 covers the base and one pattern, 6 adds a second pattern, and 8, used by purses,
	/// adds a third. makeup is sized 4, but only slots 0 and 1 are filled or read.
	/// </summary>
	public class Girl
	{
		/// <summary>
		/// Child sequence of the last loaded document, used only inside Load.
		/// </summary>
		IEnumerable<XElement> xmls;
		public String hands;
		public String girl;
		public String[] makeup = new String[4];
		public String hair;
		public String hairColor;
		public String[] bottom = new String[4];
		public String[] shoes = new String[6];
        public String[] veil = new String[6];
        public String[] dresses = new String[6];
		public String[] belts = new String[6];
		public String[] tshirt = new String[4];
		public String[] necklace = new String[4];
		public String[] glasses = new String[4];
		public String[] purses = new String[8];
		public String[] earings = new String[4];
		public String[] hairaccess = new String[4];
		public String[] bracelets = new String[4];
		/// <summary>
		/// Root of the save document. Every value becomes one child element, so the meaning of a
		/// file depends only on element positions.
		/// </summary>
		XElement xml = XElement.Parse("<xml/>");
		public Girl ()
		{
		}
		/// <summary>
		/// Rebuilds the 66 child elements from the capture containers in a fixed order that Load
		/// mirrors index by index. The order is not grouped by category: the deeper layers of
		/// dresses, belts and purses are appended last, after the veil, as elements 58 to 65. To
		/// add a value, append it at the end here and read the next index in Load; inserting one in
		/// the middle shifts every later index, and files already saved are then read into the
		/// wrong fields.
		/// </summary>
		public void fillWithData()
		{
			// Clears earlier children so repeated calls do not pile up elements.
			xml.RemoveAll ();
            
			hands = objC.handsContainerCapture.GetComponent<Image>().sprite.name;
			// Each value is spliced into markup and parsed, so it must be valid XML text content.
			// A name containing < or & makes Parse throw.
			xml.Add (XElement.Parse ("<xml>" + hands + "</xml>"));
			girl = objC.girlContainerCapture.GetComponent<Image>().sprite.name;
			xml.Add (XElement.Parse ("<xml>" + girl + "</xml>"));
			makeup [0] = objC.makeUpContainerCapture.GetComponent<Image>().sprite.name;
			xml.Add (XElement.Parse ("<xml>" + makeup [0] + "</xml>"));
			GameObject temp = objC.makeUpContainerCapture.transform.Find ("Image").gameObject;
			makeup[1] = temp.GetComponent<Image> ().sprite.name;
			xml.Add (XElement.Parse ("<xml>" + makeup [1] + "</xml>"));
			hair = objC.hairContainerCapture.GetComponent<Image>().sprite.name;
            // Hair stores a colour but no pattern layer. Both values are appended near the end, as
            // elements 48 and 49.
            hairColor = objC.hairContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            earings[0] = objC.earingsContainerCapture.GetComponent<Image>().sprite.name;
            earings[1] = objC.earingsContainerCapture.GetComponent<Image>().color.ToHexStringRGBA ();
			// Each capture container must have a child named Image, and dresses, belts and purses
			// need deeper ones too. If a child is missing, Find returns null and .gameObject
			// throws.
			temp = objC.earingsContainerCapture.transform.Find ("Image").gameObject;
			earings[2] = temp.GetComponent<Image> ().sprite.name;
			earings[3] = temp.GetComponent<Image> ().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + earings[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + earings[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + earings[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + earings[3] + "</xml>"));
            bracelets[0] = objC.braceletsContainerCapture.GetComponent<Image>().sprite.name;
			bracelets[1] = objC.braceletsContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
			temp = objC.braceletsContainerCapture.transform.Find ("Image").gameObject;
			bracelets[2] = temp.GetComponent<Image> ().sprite.name;
			bracelets[3] = temp.GetComponent<Image> ().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + bracelets[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + bracelets[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + bracelets[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + bracelets[3] + "</xml>"));
            dresses[0] = objC.dressesContainerCapture.GetComponent<Image>().sprite.name;
            dresses[1] = objC.dressesContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.dressesContainerCapture.transform.Find("Image").gameObject;
            dresses[2] = temp.GetComponent<Image>().sprite.name;
            dresses[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            // Goes one level deeper for the second pattern. dresses[4] and dresses[5] are filled
            // here but appended later, as elements 58 and 59.
            temp = temp.transform.Find("Image").gameObject;
            dresses[4] = temp.GetComponent<Image>().sprite.name;
            dresses[5] = temp.GetComponent<Image>().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + dresses[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + dresses[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + dresses[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + dresses[3] + "</xml>"));
            belts[0] = objC.beltsContainerCapture.GetComponent<Image>().sprite.name;
            belts[1] = objC.beltsContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.beltsContainerCapture.transform.Find("Image").gameObject;
            belts[2] = temp.GetComponent<Image>().sprite.name;
            belts[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            // Same deeper step for belts, whose innermost values become elements 60 and 61.
            temp = temp.transform.Find("Image").gameObject;
            belts[4] = temp.GetComponent<Image>().sprite.name;
            belts[5] = temp.GetComponent<Image>().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + belts[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + belts[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + belts[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + belts[3] + "</xml>"));
            tshirt[0] = objC.tshirtContainerCapture.GetComponent<Image>().sprite.name;
            tshirt[1] = objC.tshirtContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.tshirtContainerCapture.transform.Find("Image").gameObject;
            tshirt[2] = temp.GetComponent<Image>().sprite.name;
            Debug.Log(temp.GetComponent<Image>().sprite.name);
            tshirt[3] = temp.GetComponent<Image>().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + tshirt[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + tshirt[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + tshirt[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + tshirt[3] + "</xml>"));
            bottom[0] = objC.bottomPartsContainerCapture.GetComponent<Image>().sprite.name;
            bottom[1] = objC.bottomPartsContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.bottomPartsContainerCapture.transform.Find("Image").gameObject;
            bottom[2] = temp.GetComponent<Image>().sprite.name;
            bottom[3] = temp.GetComponent<Image>().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + bottom[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + bottom[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + bottom[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + bottom[3] + "</xml>"));

            shoes[0] = objC.shoesContainerCapture.GetComponent<Image>().sprite.name;
            shoes[1] = objC.shoesContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.shoesContainerCapture.transform.Find("Image").gameObject;
            shoes[2] = temp.GetComponent<Image>().sprite.name;
            shoes[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            xml.Add(XElement.Parse("<xml>" + shoes[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + shoes[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + shoes[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + shoes[3] + "</xml>"));
            purses[0] = objC.pursesContainerCapture.GetComponent<Image>().sprite.name;
            purses[1] = objC.pursesContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.pursesContainerCapture.transform.Find("Image").gameObject;
            purses[2] = temp.GetComponent<Image>().sprite.name;
            purses[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            // Purses walk down three nested Image children. purses[4] to purses[7] are appended at
            // the end, as elements 62 to 65.
            temp = temp.transform.Find("Image").gameObject;
            purses[4] = temp.GetComponent<Image>().sprite.name;
            purses[5] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            temp = temp.transform.Find("Image").gameObject;
            purses[6] = temp.GetComponent<Image>().sprite.name;
            purses[7] = temp.GetComponent<Image>().color.ToHexStringRGBA ();
            xml.Add(XElement.Parse("<xml>" + purses[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[3] + "</xml>"));
            hairaccess[0] = objC.hairAccessoriesContainerCapture.GetComponent<Image>().sprite.name;
            hairaccess[1] = objC.hairAccessoriesContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.hairAccessoriesContainerCapture.transform.Find("Image").gameObject;
            hairaccess[2] = temp.GetComponent<Image>().sprite.name;
            hairaccess[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            xml.Add(XElement.Parse("<xml>" + hairaccess[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + hairaccess[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + hairaccess[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + hairaccess[3] + "</xml>"));
            glasses[0] = objC.glassesContainerCapture.GetComponent<Image>().sprite.name;
            glasses[1] = objC.glassesContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.glassesContainerCapture.transform.Find("Image").gameObject;
            glasses[2] = temp.GetComponent<Image>().sprite.name;
            glasses[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            xml.Add(XElement.Parse("<xml>" + glasses[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + glasses[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + glasses[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + glasses[3] + "</xml>"));
            necklace[0] = objC.necklaceContainerCapture.GetComponent<Image>().sprite.name;
            necklace[1] = objC.necklaceContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.necklaceContainerCapture.transform.Find("Image").gameObject;
            necklace[2] = temp.GetComponent<Image>().sprite.name;
            necklace[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            xml.Add(XElement.Parse("<xml>" + necklace[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + necklace[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + necklace[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + necklace[3] + "</xml>"));
            // Elements 48 and 49, read by Load into hair and hairColor.
            xml.Add(XElement.Parse("<xml>" + hair + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + hairColor + "</xml>"));
            // The back shoes become elements 50 and 51, which Load reads into shoes[4] and
            // shoes[5].
            shoes[4] = objC.shoesContainerBackCapture.GetComponent<Image>().sprite.name;
            shoes[5] = objC.shoesContainerBackCapture.GetComponent<Image>().color.ToHexStringRGBA();
            xml.Add(XElement.Parse("<xml>" + shoes[4] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + shoes[5] + "</xml>"));
            // The front and back veil values go out as elements 52..57, which Load reads into veil.
            veil[0] = objC.hairAccessories3FrontContainerCapture.GetComponent<Image>().sprite.name;
            veil[1] = objC.hairAccessories3FrontContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            temp = objC.hairAccessories3FrontContainerCapture.transform.Find("Image").gameObject;
            veil[2] = temp.GetComponent<Image>().sprite.name;
            veil[3] = temp.GetComponent<Image>().color.ToHexStringRGBA();
            veil[4] = objC.hairAccessories3BackContainerCapture.GetComponent<Image>().sprite.name;
            veil[5] = objC.hairAccessories3BackContainerCapture.GetComponent<Image>().color.ToHexStringRGBA();
            xml.Add(XElement.Parse("<xml>" + veil[0] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + veil[1] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + veil[2] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + veil[3] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + veil[4] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + veil[5] + "</xml>"));
            // The deferred deeper layers, elements 58 to 65, which complete the 66-element
            // document.
            xml.Add(XElement.Parse("<xml>" + dresses[4] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + dresses[5] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + belts[4] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + belts[5] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[4] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[5] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[6] + "</xml>"));
            xml.Add(XElement.Parse("<xml>" + purses[7] + "</xml>"));
        }
		/// <summary>
		/// Writes the current tree as it is and overwrites any file already at path. A Girl that
		/// was never filled or loaded writes only an empty root.
		/// </summary>
		public void Save(String path )
		{
			xml.Save (path);
		}
		/// <summary>
		/// Replaces xml with the file's root element, reads its children by position into the
		/// fields, and returns this object. The file needs at least 66 child elements; with fewer,
		/// ElementAt throws ArgumentOutOfRangeException and the fields assigned before that point
		/// keep their new values. Elements after index 65 are ignored.
		/// </summary>
		public Girl Load (String path)
		{
			// Empties the old tree before the reference is replaced. A Save after Load therefore
			// writes the loaded document.
			xml.RemoveAll ();
			xml = XElement.Load (path);
			// Elements returns a lazy sequence, so each ElementAt below walks from the first child
			// again. That is cheap for 66 elements.
			xmls = xml.Elements ();
			hands = xmls.ElementAt (0).Value;
			girl = xmls.ElementAt (1).Value;
			makeup [0] = xmls.ElementAt (2).Value;
			makeup [1] = xmls.ElementAt (3).Value;
			earings[0] = xmls.ElementAt (4).Value;
			earings[1] = xmls.ElementAt (5).Value;
			earings[2] = xmls.ElementAt (6).Value;
			earings[3] = xmls.ElementAt (7).Value;
			bracelets [0] = xmls.ElementAt (8).Value;
			bracelets [1] = xmls.ElementAt (9).Value;
			bracelets [2] = xmls.ElementAt (10).Value;
			bracelets[3] = xmls.ElementAt (11).Value;
			dresses [0] = xmls.ElementAt (12).Value;
			dresses [1] = xmls.ElementAt (13).Value;
			dresses [2] = xmls.ElementAt (14).Value;
			dresses [3] = xmls.ElementAt (15).Value;
			belts [0] = xmls.ElementAt (16).Value;
			belts [1] = xmls.ElementAt (17).Value;
			belts [2] = xmls.ElementAt (18).Value;
			belts [3] = xmls.ElementAt (19).Value;
			tshirt [0] = xmls.ElementAt (20).Value;
			tshirt [1] = xmls.ElementAt (21).Value;
			tshirt [2] = xmls.ElementAt (22).Value;
            Debug.Log("Ocitano "+tshirt[2]);
            tshirt[3] = xmls.ElementAt (23).Value;
			bottom [0] = xmls.ElementAt (24).Value;
			bottom [1] = xmls.ElementAt (25).Value;
			bottom [2] = xmls.ElementAt (26).Value;
			bottom [3] = xmls.ElementAt (27).Value;
			shoes [0] = xmls.ElementAt (28).Value;
			shoes [1] = xmls.ElementAt (29).Value;
			shoes [2] = xmls.ElementAt (30).Value;
			shoes [3] = xmls.ElementAt (31).Value;
			purses [0] = xmls.ElementAt (32).Value;
			purses [1] = xmls.ElementAt (33).Value;
			purses [2] = xmls.ElementAt (34).Value;
			purses [3] = xmls.ElementAt (35).Value;
			hairaccess [0] = xmls.ElementAt (36).Value;
			hairaccess [1] = xmls.ElementAt (37).Value;
			hairaccess [2] = xmls.ElementAt (38).Value;
			hairaccess[3] = xmls.ElementAt (39).Value;
			glasses [0] = xmls.ElementAt (40).Value;
			glasses [1] = xmls.ElementAt (41).Value;
			glasses [2] = xmls.ElementAt (42).Value;
			glasses [3] = xmls.ElementAt (43).Value;
			necklace [0] = xmls.ElementAt (44).Value;
			necklace [1] = xmls.ElementAt (45).Value;
			necklace [2] = xmls.ElementAt (46).Value;
			necklace [3] = xmls.ElementAt (47).Value;
			hair = xmls.ElementAt (48).Value;
			hairColor = xmls.ElementAt (49).Value;
            shoes[4] = xmls.ElementAt(50).Value;
            shoes[5] = xmls.ElementAt(51).Value;
            veil[0] = xmls.ElementAt(52).Value;
            veil[1] = xmls.ElementAt(53).Value;
            veil[2] = xmls.ElementAt(54).Value;
            veil[3] = xmls.ElementAt(55).Value;

            veil[4] = xmls.ElementAt(56).Value;
            veil[5] = xmls.ElementAt(57).Value;
            // The deeper dress, belt and purse layers come last, matching where fillWithData
            // appends them.
            dresses[4] = xmls.ElementAt(58).Value;
            dresses[5] = xmls.ElementAt(59).Value;
            belts[4] = xmls.ElementAt(60).Value;
            belts[5] = xmls.ElementAt(61).Value;
            purses[4] = xmls.ElementAt(62).Value;
            purses[5] = xmls.ElementAt(63).Value;
            purses[6] = xmls.ElementAt(64).Value;
            purses[7] = xmls.ElementAt(65).Value;
            // Returning this means the caller's result and the Girl it called Load on are the same
            // object.
            return this;
		}
	
	}

}
