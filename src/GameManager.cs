/*
 * Runs the character-styling screens: a main screen for skin tone, makeup and hair, a dress-up
 * screen of layered clothing, and a capture copy of the finished look, each built from UI Image
 * layers held by ObjectContainer. Chooser buttons go through buttonClicked, which uses oldFlag to
 * track the open chooser and swaps the affected layers out while it is open. When a chooser
 * closes, checkDataForBuy copies the selected item onto the real layers if PlayerPrefs marks it as
 * owned, or hands it to CoinsManager if not. Screen buttons close any open chooser first; the
 * wanted screen change is parked in current and carried out by checkDataForBuy once the item is
 * settled. mainOver and dressUpOver copy sprites and colors forward from main to dress-up to
 * capture, and the reset and clear methods return each stage to defaults or to the clear sprite.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	//SINGLETON
	public static GameManager instance;
	/// <summary>
	/// Default body, hand, hair and makeup sprites that resetMain writes back onto the main-screen
	/// layers; they are also written onto the previews for hands and body.
	/// </summary>
	public Sprite girlDefault;
	public Sprite handDefault;
	public Sprite hairDefault;
	public Sprite makeUpDefault;
	/// <summary>
	/// Screen controls that buttonClicked and setContainerFalse show or hide: the load and reset
	/// buttons are hidden while a makeup or skin tone chooser is open, and the cancel-scroll
	/// buttons are shown for choosers other than makeup and skin tone.
	/// </summary>
	public GameObject loadButton;
	public GameObject resetButton;
	public GameObject resetButtonDressUp;
	public GameObject cancelScrollButton;
	public GameObject cancelScrollButtonDressUp;
	public GameObject makeUpContent;
	/// <summary>
	/// Makeup swatch Images filled in Start; checkMakeUpLock reads each one's sprite name and color
	/// to decide whether its lock overlay is hidden.
	/// </summary>
	Image[] makeUpimages;

	/// <summary>
	/// Menu and animator handed to MenuManager: load by loadClicked, exit on the Escape key, and
	/// blackScreen by every forward or back screen change.
	/// </summary>
	public Menu load;
	public Animator exit;

	public Menu blackScreen;

	/// <summary>
	/// Chooser that is open now, or Buttons.closed when none is; buttonClicked compares each click
	/// against it to decide whether a chooser opens, closes or is swapped.
	/// </summary>
	Buttons oldFlag; //FLAG
	/// <summary>
	/// Screen change waiting for the open chooser to be settled; checkDataForBuy runs it once an
	/// owned item has been applied and then sets it back to closed.
	/// </summary>
	public Buttons current;

	ObjectContainer objectContainer;
	/// <summary>
	/// Set by setMakeUp: true while the chosen makeup is not owned and a buy request has been
	/// raised, false once an owned one is applied.
	/// </summary>
	public bool askToBuy;

	/// <summary>
	/// Item most recently passed in through setData; every chooser close and buyData checks this
	/// same item, so it stays in place until the next setData call.
	/// </summary>
	MyType dataToSet;
	/// <summary>
	/// Flag flipped by FrameOn and toggleCapture; while it is true, the next toggleCapture call on
	/// an inactive object clears it instead of showing the object.
	/// </summary>
	bool frame;
	/// <summary>
	/// True only while cancelScroll is running; it makes checkDataForBuy drop an unowned item
	/// without raising a purchase.
	/// </summary>
	bool cancelingScroll;

	/// <summary>
	/// Buttons locked by changeInteraction during every buttonClicked call and unlocked 1.1 seconds
	/// later by WaitForEnablingButtons, so a second click cannot arrive while a chooser animation
	/// is running.
	/// </summary>
	public Button[] listButtons;

	void Awake(){
		// Other scripts reach this component through the static instance, so only one GameManager
		// should be active in the scene; a later Awake would replace the reference.
		instance = this;
	}
		
	/// <summary>
	/// Hair tint read from the scene in Start, before any hair item is applied, so resetMain can
	/// put the original color back.
	/// </summary>
	Color defaultHairColor;

	// Use this for initialization
	void Start () {
		// Starting with an empty item means a chooser closed before any setData call still has a
		// non-null item to check.
		dataToSet = new MyType ();
		askToBuy = false;
		// ObjectContainer.instance is read in Start, not Awake, because Unity runs the Awake of
		// every object active at scene load before any Start, so the container's own instance is
		// set by then.
		objectContainer = ObjectContainer.instance;
		// The real makeup layer stays hidden until setMakeUpReal applies an owned makeup and
		// activates it.
		objectContainer.makeUpContainer.SetActive (false);
		oldFlag = Buttons.closed;
		current = Buttons.closed;

		// The swatch array is built in two passes through GirlClass, first gathering Images under
		// makeUpContent and then narrowing them to the makeup ones.
		makeUpimages = GirlClass.instance.getImages (makeUpContent, makeUpimages);
		makeUpimages = GirlClass.instance.getMakeUpImages (makeUpimages);

		defaultHairColor = objectContainer.hairContainer.GetComponent<Image> ().color;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape on Android's back button or a keyboard opens the exit dialog animation instead of
		// quitting directly; ExitApp does the actual exit.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			MenuManager.instance.PlayOpenInAnimation (exit);
		}
	}

	public void ExitApp(){
		// Resets the stored LastDesign value to 0, then starts the "Exit" action on the action
		// singleton.
		PlayerPrefs.SetInt ("LastDesign", 0);
		ZenvirixCMS.Instance.StartCMSAction ("Exit");
	}

	/// <summary>
	/// Waits 1.11 seconds, then hides the layers of the given chooser through setContainerFalse.
	/// </summary>
	IEnumerator WaitForDisablingButtons(Buttons i){
		yield return new WaitForSeconds (1.11f);
		setContainerFalse (i);
	}

	/// <summary>
	/// The hair chooser keeps the real hair visible for 1.11 seconds before hiding it, so the hair
	/// disappears only after the chooser has finished opening.
	/// </summary>
	IEnumerator WaitForHair(){
		yield return new WaitForSeconds (1.11f);
		objectContainer.hairContainer.SetActive (false);
	}

	/// <summary>
	/// Clicking the open chooser's own button again takes the close path of buttonClicked; with no
	/// chooser open, oldFlag is closed and the call changes nothing beyond locking and unlocking
	/// the buttons.
	/// </summary>
	public void cancelChooser(){
		buttonClicked ((int)oldFlag);
	}

	/// <summary>
	/// Closes the open chooser like cancelChooser, but with cancelingScroll set, so an unowned
	/// selection is dropped instead of offered for purchase.
	/// </summary>
	public void cancelScroll(){
		cancelingScroll = true;
		buttonClicked ((int)oldFlag);
		// Cleared again here because checkDataForBuy resets the flag only on its unowned path; an
		// owned item or a chooser that never calls checkDataForBuy would otherwise leave it set.
		cancelingScroll = false;
	}

	/// <summary>
	/// Purchase button handler: re-checks the stored item, so an item that is already owned is
	/// applied and an unowned one goes to CoinsManager.buyFromScrollEnd.
	/// </summary>
	public void buyData(){
		AudioManager.PlayClick ();
		checkDataForBuy (dataToSet);
	}

	/// <summary>
	/// Only stores the item; nothing is shown or bought until a chooser closes or buyData runs.
	/// </summary>
	public void setData(MyType mt){
		dataToSet = mt;
	}

	/// <summary>
	/// The parameter shadows the field of the same name, so everything below works on the item
	/// passed in, which buttonClicked always takes from the field.
	/// </summary>
	public void checkDataForBuy(MyType dataToSet){
		// Ownership key is the item name and color joined by one space, for example "skirt1 red"
		// for an item named skirt1 in color red; only the key's presence is checked, never its
		// value.
		if(PlayerPrefs.HasKey (dataToSet.itemName +" "+ dataToSet.color)){
			// objName picks the target layer stack. Each case copies the item's sprite and color
			// onto the dress-up container, then walks child objects named "Image" in step on both
			// sides; where the item has no child at a depth, the container's child at that depth
			// gets the clear sprite. Each dress-up container must have "Image" children down to
			// the depth its case uses, or the Find call returns null and reading gameObject from
			// it throws.
			switch(dataToSet.objName){
			case "HairstylePanel":
				// Hair is one layer deep and goes to the main-screen hair container, not a
				// dress-up one.
				objectContainer.hairContainer.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.hairContainer.GetComponent<Image>().color = dataToSet.image.color;
				break;
			// Choosing bottoms clears the dress and its child layers, because a dress and
			// separates are never shown together.
			case "BottomParts":
				objectContainer.bottomPartsContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.bottomPartsContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				objectContainer.dressesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				// Dress child layers are cleared by sprite only; their colors are left as they
				// were, and the clear sprite makes the old color invisible.
				GameObject b = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
				b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				b.transform.Find("Image").GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				GameObject a;
				// Bottoms have one child layer: copied when the item has one, cleared otherwise.
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.bottomPartsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.bottomPartsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			// Shoes have a front stack one child deep plus a separate back layer.
			case "Shoes":
				objectContainer.shoesContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.shoesContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;

				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.shoesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.shoesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				// The back layer does not come from the item; it is whatever
				// ShoesBackground.instance currently reports, sprite and color read in two
				// separate calls.
				objectContainer.shoesContainerBackDressUp.GetComponent<Image>().sprite = ShoesBackground.instance.getBackImage().sprite;
				objectContainer.shoesContainerBackDressUp.GetComponent<Image>().color = ShoesBackground.instance.getBackImage().color;

				break;
			// A dress clears both layers of the bottoms and both layers of the top before it is
			// applied, the counterpart of the bottoms and top cases.
			case "Dresses":
				objectContainer.dressesContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.dressesContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				objectContainer.bottomPartsContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				b = objectContainer.bottomPartsContainerDressUp.transform.Find("Image").gameObject;
				b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				objectContainer.tshirtContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				b = objectContainer.tshirtContainerDressUp.transform.Find("Image").gameObject;
				b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				// Dresses are two children deep: item child to container child, then item
				// grandchild to container grandchild, clearing whichever depth the item lacks. For
				// example, an item with a child but no grandchild fills the container child and
				// clears the container grandchild.
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
					// Only the child of the item found above is searched here, so a grandchild is
					// never copied without its parent level.
					if(a.transform.Find("Image") != null){
						a = a.transform.Find("Image").gameObject;
						b = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
						b = b.transform.Find("Image").gameObject;
						b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
						b.GetComponent<Image>().color = a.GetComponent<Image>().color;
					} else {
						b = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
						b = b.transform.Find("Image").gameObject;
						b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					}
				} else {
					b = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					b = b.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			// Belts use the same two-level copy and clear as dresses but clear no other category.
			case "Belts":
				objectContainer.beltsContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.beltsContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.beltsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
					if(a.transform.Find("Image") != null){
						a = a.transform.Find("Image").gameObject;
						b = objectContainer.beltsContainerDressUp.transform.Find("Image").gameObject;
						b = b.transform.Find("Image").gameObject;
						b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
						b.GetComponent<Image>().color = a.GetComponent<Image>().color;
					} else {
						b = objectContainer.beltsContainerDressUp.transform.Find("Image").gameObject;
						b = b.transform.Find("Image").gameObject;
						b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					}
				} else {
					b = objectContainer.beltsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					b = b.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			// A top clears the dress and both of its child layers, like bottoms do; a dress and a
			// top are never left visible together.
			case "TShirt":
				objectContainer.tshirtContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.tshirtContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				objectContainer.dressesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				b = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
				b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				b.transform.Find("Image").GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.tshirtContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.tshirtContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			// Necklace, glasses, earrings, hair accessories and bracelets are one child deep and
			// touch no other category.
			case "Necklace":
				objectContainer.necklaceContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.necklaceContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.necklaceContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.necklaceContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}

				break;
			case "Glasses":
				objectContainer.glassesContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.glassesContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.glassesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.glassesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}

				break;
			// Purses are the deepest stack, three children below the container. In this case c
			// walks the item and a walks the container, the reverse of the a and b roles in the
			// other cases.
			case "Purses":
				objectContainer.pursesContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.pursesContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
					// Second level: c becomes the item's grandchild and a the container's
					// grandchild.
					if(a.transform.Find("Image") != null){
						GameObject c;
						c = a.transform.Find("Image").gameObject;
						a = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
						a = a.transform.Find("Image").gameObject;
						a.GetComponent<Image>().sprite = c.GetComponent<Image>().sprite;
						a.GetComponent<Image>().color = c.GetComponent<Image>().color;
						// Third level: copied when the item has a great-grandchild, cleared
						// otherwise.
						if(c.transform.Find("Image") != null){
							c = c.transform.Find("Image").gameObject;
							a = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
							a = a.transform.Find("Image").gameObject;
							a = a.transform.Find("Image").gameObject;
							a.GetComponent<Image>().sprite = c.GetComponent<Image>().sprite;
							a.GetComponent<Image>().color = c.GetComponent<Image>().color;
						} else {
							a = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
							a = a.transform.Find("Image").gameObject;
							a = a.transform.Find("Image").gameObject;
							a.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
						}
					} else {
						b = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
						b = b.transform.Find("Image").gameObject;
						b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
						b = b.transform.Find("Image").gameObject;
						b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					}
				} else {
					// Item with no children: all three container levels below the top get the
					// clear sprite.
					b = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					b = b.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
					b = b.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				
				break;
			case "Earings":
				objectContainer.earingsContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.earingsContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.earingsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.earingsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			case "HairAccessories":
				objectContainer.hairAccessoriesContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.hairAccessoriesContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.hairAccessoriesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.hairAccessoriesContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			case "Bracelets":
				objectContainer.braceletsContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.braceletsContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.braceletsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.braceletsContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				break;
			// The back part of the veil comes from ClothesBackground, as the shoes' back part does.
			case "HairAccessories3Front":
				objectContainer.hairAccessories3FrontContainerDressUp.GetComponent<Image>().sprite = dataToSet.image.sprite;
				objectContainer.hairAccessories3FrontContainerDressUp.GetComponent<Image>().color = dataToSet.image.color;
				if(dataToSet.image.transform.Find("Image") != null){
					a = dataToSet.image.transform.Find("Image").gameObject;
					b = objectContainer.hairAccessories3FrontContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = a.GetComponent<Image>().sprite;
					b.GetComponent<Image>().color = a.GetComponent<Image>().color;
				} else {
					b = objectContainer.hairAccessories3FrontContainerDressUp.transform.Find("Image").gameObject;
					b.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
				}
				objectContainer.hairAccessories3BackContainerDressUp.GetComponent<Image>().sprite = ClothesBackground.instance.getBackImage().sprite;
				objectContainer.hairAccessories3BackContainerDressUp.GetComponent<Image>().color = ClothesBackground.instance.getBackImage().color;
				break;
			}

			// current holds a screen change that was deferred while a chooser was open. Once the
			// owned item has been applied, the change is carried out with checkChooser=false, which
			// skips the chooser check, and then current is cleared so it runs only once.
			switch (current) {
			case Buttons.load:
				loadClicked(false);
				current = Buttons.closed;
				break;
			case Buttons.nextmain:
				nextMainClicked(false);
				current = Buttons.closed;
				break;
			case Buttons.backdressup:
				backDressUpClicked(false);
				current = Buttons.closed;
				break;
			case Buttons.nextdressup:
				nextDressUpClicked(false);
				current = Buttons.closed;
				break;
			}
		} 
		else {
			// Unowned item. Outside a cancel, the item goes to CoinsManager.buyFromScrollEnd and
			// current is left as it is, so a parked screen change waits for a later call that
			// finds the item owned.
			if(cancelingScroll == false){
				CoinsManager.instance.buyFromScrollEnd(dataToSet);
			} 
			else {
				// Cancelled scroll: nothing is applied; the flag is cleared here so any further
				// call in the same click handles an unowned item normally.
				cancelingScroll = false;
				// The dress layer's sprite name tells which outfit is on: "clear_texture" means no
				// dress, so the top and bottoms are shown; any other sprite means a dress, so it
				// is shown and the separates are hidden.
				if(objectContainer.dressesContainerDressUp.GetComponent<Image>().sprite.name == "clear_texture"){
					objectContainer.bottomPartsContainerDressUp.SetActive(true);
					objectContainer.tshirtContainerDressUp.SetActive(true);
				} 
				else {
					objectContainer.bottomPartsContainerDressUp.SetActive(false);
					objectContainer.tshirtContainerDressUp.SetActive(false);
					objectContainer.dressesContainerDressUp.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// 1.1 seconds matches the lock that buttonClicked starts before every chooser change.
	/// </summary>
	IEnumerator WaitForEnablingButtons(){
		yield return new WaitForSeconds (1.1f);
		changeInteraction (true);
	}

	/// <summary>
	/// Sets every entry of listButtons; an empty array leaves all buttons as they were.
	/// </summary>
	void changeInteraction(bool interactable){
		foreach (Button b in listButtons) {
			b.interactable = interactable;
		}
	}

	/// <summary>
	/// Click handler for every chooser button; value is cast straight to Buttons, so each button's
	/// integer must match an enum member. The three paths are: no chooser open, so open b; b
	/// already open, so close it and apply; another chooser open, so close that one and open b.
	/// </summary>
	public void buttonClicked(int value){
		// Buttons are locked first and unlocked by the coroutine started at the end, whatever path
		// runs.
		changeInteraction (false);
		AudioManager.PlayClick ();
		Buttons b = (Buttons)value;
		print (b);
		//FIRST BUTTON CLICKED
		if (oldFlag == Buttons.closed) {
			// Opening: setContainerFalse hides the category's real layers, or shows the previews
			// for makeup and skin tone, while the chooser is up.
			setContainerFalse(b);
			oldFlag = b;
			if(b != Buttons.closed){
				resetButton.SetActive (false);
				resetButtonDressUp.SetActive(false);
			}
			// Makeup and skin tone preview their choices in place, so they get no cancel-scroll
			// button.
			if(b != Buttons.makeup && b != Buttons.skintone && b != Buttons.closed){
				cancelScrollButton.SetActive(true);
				cancelScrollButtonDressUp.SetActive(true);
			}
		}
		//IF SAME FLAG IS CLICKED TWICE
		else if (oldFlag == b){
			// Closing the open chooser: reset buttons come back and cancel-scroll buttons go away.
			resetButton.SetActive (true);
			resetButtonDressUp.SetActive (true);
			cancelScrollButton.SetActive (false);
			cancelScrollButtonDressUp.SetActive(false);
			// Clothing and hair cases apply or buy the stored item first and only then re-show the
			// layers hidden on opening, so the layer reappears already holding the new item. For
			// example, closing shoes runs checkDataForBuy for the stored shoe, then shows the
			// front and back shoe layers.
			switch(b){
			case(Buttons.load):
				break;
			case (Buttons.hair):
				checkDataForBuy(dataToSet);
				objectContainer.hairContainer.SetActive(true);
				break;
			// Makeup is committed when chosen in setMakeUp, so closing only restores the buttons
			// and blanks the preview.
			case (Buttons.makeup):
				loadButton.SetActive(true);
				resetButton.SetActive (true);
				clearMakeUpPreview();
				break;
			// Skin tone is committed on close: the previews are hidden and their sprites copied
			// onto the real body and hands.
			case (Buttons.skintone):
				loadButton.SetActive(true);
				resetButton.SetActive (true);
				objectContainer.girlContainerPreview.SetActive(false);
				objectContainer.handsContainerPreview.SetActive(false);
				setSkinToneReal();
				break;
			case (Buttons.nextmain):
				break;
			case (Buttons.backdressup):
				break;
			case(Buttons.belts):
				checkDataForBuy(dataToSet);
				objectContainer.beltsContainerDressUp.SetActive(true);
				break;
			case(Buttons.hairaccess):
				checkDataForBuy(dataToSet);
				objectContainer.hairAccessoriesContainerDressUp.SetActive(true);
				break;
			case(Buttons.bracelets):
				checkDataForBuy(dataToSet);
				objectContainer.braceletsContainerDressUp.SetActive(true);
				break;
			case(Buttons.earings):
				checkDataForBuy(dataToSet);
				objectContainer.earingsContainerDressUp.SetActive(true);
				break;
			case(Buttons.glasses):
				checkDataForBuy(dataToSet);
				objectContainer.glassesContainerDressUp.SetActive(true);
				break;
			case(Buttons.necklaces):
				checkDataForBuy(dataToSet);
				objectContainer.necklaceContainerDressUp.SetActive(true);
				break;
			case(Buttons.dresses):
				checkDataForBuy(dataToSet);
				objectContainer.dressesContainerDressUp.SetActive(true);
				break;
			case(Buttons.tshirt):
				checkDataForBuy(dataToSet);
				objectContainer.tshirtContainerDressUp.SetActive(true);
				break;
			case(Buttons.bottom):
				checkDataForBuy(dataToSet);
				objectContainer.bottomPartsContainerDressUp.SetActive(true);
				break;
			case(Buttons.shoes):
				checkDataForBuy(dataToSet);
				objectContainer.shoesContainerDressUp.SetActive(true);
				objectContainer.shoesContainerBackDressUp.SetActive(true);
				break;
			case(Buttons.veil):
				checkDataForBuy(dataToSet);
				objectContainer.hairAccessories3FrontContainerDressUp.SetActive(true);
				objectContainer.hairAccessories3BackContainerDressUp.SetActive(true);
				break;
			case(Buttons.purses):
				checkDataForBuy(dataToSet);
				objectContainer.pursesContainerDressUp.SetActive(true);
				break;
			case (Buttons.nextdressup):
				break;
			}
			// Set after the switch, so checkDataForBuy still sees the old flag while running any
			// parked screen change.
			oldFlag = Buttons.closed;
		}
		else {
			// Swapping choosers: the old chooser is closed much as in the path above, except where
			// the old and new choosers share layers.
			switch(oldFlag){
			case (Buttons.load):
				break;
			case (Buttons.hair):
				checkDataForBuy(dataToSet);
				break;
			case (Buttons.makeup):
				// Makeup to skin tone keeps the load and reset buttons hidden, since skin tone
				// hides them again on opening.
				if(b != Buttons.skintone){
					loadButton.SetActive(true);
					resetButton.SetActive (true);
				}
				clearMakeUpPreview();
				break;
			case (Buttons.skintone):
				// Skin tone to makeup skips the item check and button restore for the same reason;
				// the chosen skin tone is still committed.
				if(b != Buttons.makeup){
					loadButton.SetActive(true);
					resetButton.SetActive (true);
					checkDataForBuy(dataToSet);
				}
				setSkinToneReal();
				break;
			case (Buttons.nextmain):
				break;
			case (Buttons.backdressup):
				break;
			case(Buttons.belts):
				objectContainer.beltsContainerDressUp.SetActive(true);
				checkDataForBuy(dataToSet);
				break;
			case(Buttons.hairaccess):
				checkDataForBuy(dataToSet);
				objectContainer.hairAccessoriesContainerDressUp.SetActive(true);
				break;
			case(Buttons.bracelets):
				checkDataForBuy(dataToSet);
				objectContainer.braceletsContainerDressUp.SetActive(true);
				break;
			case(Buttons.earings):
				checkDataForBuy(dataToSet);
				objectContainer.earingsContainerDressUp.SetActive(true);
				break;
			case(Buttons.glasses):
				checkDataForBuy(dataToSet);
				objectContainer.glassesContainerDressUp.SetActive(true);
				break;
			case(Buttons.necklaces):
				checkDataForBuy(dataToSet);
				objectContainer.necklaceContainerDressUp.SetActive(true);
				break;
			case(Buttons.dresses):
				// Going from dresses to a top or bottoms does not re-show the dress or apply the
				// stored item, since the new chooser hides the dress as well.
				if(b != Buttons.tshirt && b != Buttons.bottom){
					objectContainer.dressesContainerDressUp.SetActive(true);
					checkDataForBuy(dataToSet);
				}
				break;
			case(Buttons.tshirt):
				// The top and bottoms choosers likewise skip re-showing and applying when the next
				// chooser is dresses.
				if(b != Buttons.dresses){
					objectContainer.tshirtContainerDressUp.SetActive(true);
					checkDataForBuy(dataToSet);
				}
				break;
			case(Buttons.bottom):
				if(b != Buttons.dresses){
					objectContainer.bottomPartsContainerDressUp.SetActive(true);
					checkDataForBuy(dataToSet);
				}
				break;
			case(Buttons.shoes):
				checkDataForBuy(dataToSet);
				objectContainer.shoesContainerDressUp.SetActive(true);
				objectContainer.shoesContainerBackDressUp.SetActive(true);
				break;
			case(Buttons.veil):
				checkDataForBuy(dataToSet);
				objectContainer.hairAccessories3FrontContainerDressUp.SetActive(true);
				objectContainer.hairAccessories3BackContainerDressUp.SetActive(true);
				break;
			case(Buttons.purses):
				checkDataForBuy(dataToSet);
				objectContainer.pursesContainerDressUp.SetActive(true);
				break;
			case (Buttons.nextdressup):
				break;
			}
			// Runs after the old chooser is closed, so layers the old one just re-showed and the
			// new one shares, such as the dress between dresses and a top, end up hidden.
			setContainerFalse(b);
			resetButton.SetActive (false);
			resetButtonDressUp.SetActive(false);
			// oldFlag still names the chooser being left here; after leaving hair the
			// cancel-scroll buttons are hidden, and they are not shown again on this path.
			if(oldFlag == Buttons.hair){
				cancelScrollButton.SetActive (false);
				cancelScrollButtonDressUp.SetActive (false);
			}
			oldFlag = b;
		}

		// Unlock timer starts on every path, including cancelChooser and cancelScroll calls made
		// from code.
		StartCoroutine (WaitForEnablingButtons ());
	}

	/// <summary>
	/// Shows what a chooser needs while open. Clothing cases hide their real layers, and dresses,
	/// tops and bottoms also hide each other's; Buttons.closed and the screen-change buttons do
	/// nothing.
	/// </summary>
	public void setContainerFalse(Buttons i){
		switch (i) {
		case Buttons.load:
			break;
		// Hair is hidden after a delay by WaitForHair, not at once.
		case Buttons.hair:
			StartCoroutine(WaitForHair());
			break;
		// Opening makeup keeps the hair visible, shows the makeup preview and hides the locks of
		// owned swatches.
		case Buttons.makeup:
			loadButton.SetActive(false);
			resetButton.SetActive (false);
			objectContainer.hairContainer.SetActive(true);
			objectContainer.makeUpContainerPreview.SetActive(true);
			checkMakeUpLock ();
			break;
		// Opening skin tone shows the body and hand previews over the real layers, with hair kept
		// visible.
		case Buttons.skintone:
			loadButton.SetActive(false);
			resetButton.SetActive (false);
			objectContainer.hairContainer.SetActive(true);
			objectContainer.girlContainerPreview.SetActive(true);
			objectContainer.handsContainerPreview.SetActive(true);
			break;
		case Buttons.nextmain:
			break;
		case Buttons.backdressup:
			break;
		// Accessories hide a single layer; shoes and veil hide both their front and back layers.
		case Buttons.belts:
			objectContainer.beltsContainerDressUp.SetActive(false);
			break;
		case Buttons.hairaccess:
			objectContainer.hairAccessoriesContainerDressUp.SetActive(false);
			break;
		case Buttons.bracelets:
			objectContainer.braceletsContainerDressUp.SetActive(false);
			break;
		case Buttons.earings:
			objectContainer.earingsContainerDressUp.SetActive(false);
			break;
		case Buttons.glasses:
			objectContainer.glassesContainerDressUp.SetActive(false);
			break;
		case Buttons.necklaces:
			objectContainer.necklaceContainerDressUp.SetActive(false);
			break;
		// A dress chooser hides the dress plus both separates, so no clothing layer sits over the
		// dress previews.
		case Buttons.dresses:
			objectContainer.dressesContainerDressUp.SetActive(false);
			objectContainer.tshirtContainerDressUp.SetActive(false);
			objectContainer.bottomPartsContainerDressUp.SetActive(false);
			break;
		case Buttons.tshirt:
			objectContainer.tshirtContainerDressUp.SetActive(false);
			objectContainer.dressesContainerDressUp.SetActive(false);
			break;
		case Buttons.bottom:
			objectContainer.bottomPartsContainerDressUp.SetActive(false);
			objectContainer.dressesContainerDressUp.SetActive(false);
			break;
		case Buttons.shoes:
			objectContainer.shoesContainerDressUp.SetActive(false);
			objectContainer.shoesContainerBackDressUp.SetActive(false);
			break;
		case Buttons.veil:
			objectContainer.hairAccessories3FrontContainerDressUp.SetActive(false);
			objectContainer.hairAccessories3BackContainerDressUp.SetActive(false);
			break;
		case Buttons.purses:
			objectContainer.pursesContainerDressUp.SetActive(false);
			break;
		case Buttons.nextdressup:
			break;
		}
	}

	/// <summary>
	/// Only hides locks: a swatch whose key of sprite name, a space and its color as a hex RGBA
	/// string is in PlayerPrefs loses its lock; no lock is ever turned back on here.
	/// </summary>
	public void checkMakeUpLock(){
		foreach(Image im in makeUpimages){
			if(PlayerPrefs.HasKey(im.sprite.name +" "+ im.color.ToHexStringRGBA())){
				Debug.Log(im.sprite.name);
				// Each swatch Image must have a parent with a child named "Lock", or Find returns
				// null and the access throws.
				GameObject lk = im.gameObject.transform.parent.transform.Find ("Lock").gameObject;
				lk.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Blanks both makeup preview layers with the clear sprite; the real makeup layer is untouched.
	/// </summary>
	public void clearMakeUpPreview(){
		if(objectContainer.makeUpContainerPreview != null){
			objectContainer.makeUpContainerPreview.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
			GameObject one = objectContainer.makeUpContainerPreview.transform.Find("Image").gameObject;
			one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		}
	}
	
	/// <summary>
	/// Swatch handler: copies the swatch's sprite and its "Image" child, or the clear sprite if it
	/// has none, onto the two preview layers, then applies or asks to buy.
	/// </summary>
	public void setMakeUp(Image im){
		AudioManager.PlayClick ();
		if(objectContainer.makeUpContainerPreview != null){
			objectContainer.makeUpContainerPreview.GetComponent<Image>().sprite = im.sprite;
			GameObject two;
			if(im.transform.Find("Image") != null){
				two = im.transform.Find("Image").gameObject;
				GameObject one = objectContainer.makeUpContainerPreview.transform.Find("Image").gameObject;
				one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
			} else {
				GameObject one = objectContainer.makeUpContainerPreview.transform.Find("Image").gameObject;
				one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
			}

			// The ownership key uses the preview's sprite name with the preview Image's own color;
			// the buy request below is built from the clicked swatch's sprite name and color.
			if(PlayerPrefs.HasKey(objectContainer.makeUpContainerPreview.GetComponent<Image>().sprite.name +" "+ objectContainer.makeUpContainerPreview.GetComponent<Image>().color.ToHexStringRGBA())){
				askToBuy = false;
				setMakeUpReal();
			} else {
				askToBuy = true;
				// Not owned: askToBuy marks a pending purchase, and CoinsManager.askForBuyAll gets
				// the swatch's sprite name and color as a hex RGBA string.
				CoinsManager.instance.askForBuyAll(im.sprite.name, im.color.ToHexStringRGBA());
			}
		}
	}
	
	/// <summary>
	/// Copies both preview layers onto the real makeup layers and then activates the real layer,
	/// which Start left hidden.
	/// </summary>
	public void setMakeUpReal(){
		GameObject one;
		if(objectContainer.makeUpContainer != null){
			objectContainer.makeUpContainer.GetComponent<Image>().sprite = objectContainer.makeUpContainerPreview.GetComponent<Image>().sprite;
			GameObject two = objectContainer.makeUpContainerPreview.GetComponent<Image>().transform.Find("Image").gameObject;
			one = objectContainer.makeUpContainer.transform.Find("Image").gameObject;
			one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		} else {
			one = objectContainer.makeUpContainer.transform.Find("Image").gameObject;
			one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		}
		objectContainer.makeUpContainer.SetActive(true);	
	}

	/// <summary>
	/// Changes the body preview only; setSkinToneReal commits it when the skin tone chooser closes.
	/// </summary>
	public void setSkinTone(Image im){
		if(objectContainer.girlContainerPreview != null){
			objectContainer.girlContainerPreview.GetComponent<Image>().sprite = im.sprite;
		}
	}
	
	public void setSkinToneHands(Image im){
		if(objectContainer.handsContainerPreview != null){
			objectContainer.handsContainerPreview.GetComponent<Image>().sprite = im.sprite;
		}
		// The real hands are hidden so the hand preview is the only hand layer visible while
		// choosing.
		objectContainer.handsContainer.SetActive(false);
	}
	
	/// <summary>
	/// Copies the body and hand previews onto the real layers and re-shows the real hands hidden by
	/// setSkinToneHands.
	/// </summary>
	public void setSkinToneReal(){
		if(objectContainer.girlContainer != null){
			objectContainer.girlContainer.GetComponent<Image>().sprite = objectContainer.girlContainerPreview.GetComponent<Image>().sprite;
		}
		if(objectContainer.handsContainer != null){
			objectContainer.handsContainer.GetComponent<Image>().sprite = objectContainer.handsContainerPreview.GetComponent<Image>().sprite;
		}
		objectContainer.handsContainer.SetActive(true);
	}

	/// <summary>
	/// Carries the main-screen look to the dress-up screen: body and hand sprites, both makeup
	/// layers, and hair sprite and color. Colors of body, hands and makeup are not copied.
	/// </summary>
	public void mainOver(){		
		objectContainer.handsContainerDressUp.GetComponent<Image>().sprite = objectContainer.handsContainer.GetComponent<Image>().sprite;
		objectContainer.girlContainerDressUp.GetComponent<Image>().sprite = objectContainer.girlContainer.GetComponent<Image>().sprite;

		objectContainer.makeUpContainerDressUp.GetComponent<Image>().sprite = objectContainer.makeUpContainer.GetComponent<Image>().sprite;
		GameObject one = objectContainer.makeUpContainerDressUp.transform.Find("Image").gameObject;
		GameObject two = objectContainer.makeUpContainer.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;

		objectContainer.hairContainerDressUp.GetComponent<Image>().sprite = objectContainer.hairContainer.GetComponent<Image>().sprite;
		objectContainer.hairContainerDressUp.GetComponent<Image>().color = objectContainer.hairContainer.GetComponent<Image>().color;
	}
	
	/// <summary>
	/// Puts the main screen back to the default sprites set on this component; the hair color goes
	/// back to the value captured in Start.
	/// </summary>
	public void resetMain(){
		objectContainer.handsContainer.GetComponent<Image>().sprite = handDefault;
		objectContainer.girlContainer.GetComponent<Image>().sprite = girlDefault;
		
		objectContainer.handsContainerPreview.GetComponent<Image>().sprite = handDefault;
		objectContainer.girlContainerPreview.GetComponent<Image>().sprite = girlDefault;
		
		objectContainer.makeUpContainer.GetComponent<Image>().sprite = makeUpDefault;
		GameObject one = objectContainer.makeUpContainer.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = makeUpDefault;
		
		objectContainer.hairContainer.GetComponent<Image>().sprite = hairDefault;
		objectContainer.hairContainer.GetComponent<Image>().color = defaultHairColor;
	}

	/// <summary>
	/// Copies the whole dress-up look onto the capture layers, layer for layer and at the same
	/// child depth each item uses: two levels for dresses and belts, three for purses and one for
	/// the rest.
	/// </summary>
	public void dressUpOver(){
		objectContainer.handsContainerCapture.GetComponent<Image>().sprite = objectContainer.handsContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.girlContainerCapture.GetComponent<Image>().sprite = objectContainer.girlContainerDressUp.GetComponent<Image>().sprite;
			
		objectContainer.makeUpContainerCapture.GetComponent<Image>().sprite = objectContainer.makeUpContainerDressUp.GetComponent<Image>().sprite;
		GameObject one = objectContainer.makeUpContainerCapture.transform.Find("Image").gameObject;
		GameObject two = objectContainer.makeUpContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		
		objectContainer.hairContainerCapture.GetComponent<Image>().sprite = objectContainer.hairContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.hairContainerCapture.GetComponent<Image>().color = objectContainer.hairContainerDressUp.GetComponent<Image>().color;
		
		objectContainer.earingsContainerCapture.GetComponent<Image>().sprite = objectContainer.earingsContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.earingsContainerCapture.GetComponent<Image>().color = objectContainer.earingsContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.earingsContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.earingsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;

		objectContainer.braceletsContainerCapture.GetComponent<Image>().sprite = objectContainer.braceletsContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.braceletsContainerCapture.GetComponent<Image>().color = objectContainer.braceletsContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.braceletsContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.braceletsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		// The dress stack is copied two children deep, matching checkDataForBuy.
		objectContainer.dressesContainerCapture.GetComponent<Image>().sprite = objectContainer.dressesContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.dressesContainerCapture.GetComponent<Image>().color = objectContainer.dressesContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.dressesContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		one = one.transform.Find("Image").gameObject;
		two = two.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.beltsContainerCapture.GetComponent<Image>().sprite = objectContainer.beltsContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.beltsContainerCapture.GetComponent<Image>().color = objectContainer.beltsContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.beltsContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.beltsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		one = one.transform.Find("Image").gameObject;
		two = two.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.tshirtContainerCapture.GetComponent<Image>().sprite = objectContainer.tshirtContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.tshirtContainerCapture.GetComponent<Image>().color = objectContainer.tshirtContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.tshirtContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.tshirtContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.bottomPartsContainerCapture.GetComponent<Image>().sprite = objectContainer.bottomPartsContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.bottomPartsContainerCapture.GetComponent<Image>().color = objectContainer.bottomPartsContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.bottomPartsContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.bottomPartsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.shoesContainerCapture.GetComponent<Image>().sprite = objectContainer.shoesContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.shoesContainerCapture.GetComponent<Image>().color = objectContainer.shoesContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.shoesContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.shoesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.shoesContainerBackCapture.GetComponent<Image>().sprite = objectContainer.shoesContainerBackDressUp.GetComponent<Image>().sprite;
		objectContainer.shoesContainerBackCapture.GetComponent<Image>().color = objectContainer.shoesContainerBackDressUp.GetComponent<Image>().color;
		
		// Purses are copied three children deep.
		objectContainer.pursesContainerCapture.GetComponent<Image>().sprite = objectContainer.pursesContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.pursesContainerCapture.GetComponent<Image>().color = objectContainer.pursesContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.pursesContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		one = one.transform.Find("Image").gameObject;
		two = two.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		one = one.transform.Find("Image").gameObject;
		two = two.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.hairAccessoriesContainerCapture.GetComponent<Image>().sprite = objectContainer.hairAccessoriesContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.hairAccessoriesContainerCapture.GetComponent<Image>().color = objectContainer.hairAccessoriesContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.hairAccessoriesContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.hairAccessoriesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.glassesContainerCapture.GetComponent<Image>().sprite = objectContainer.glassesContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.glassesContainerCapture.GetComponent<Image>().color = objectContainer.glassesContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.glassesContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.glassesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.necklaceContainerCapture.GetComponent<Image>().sprite = objectContainer.necklaceContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.necklaceContainerCapture.GetComponent<Image>().color = objectContainer.necklaceContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.necklaceContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.necklaceContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.hairAccessories3FrontContainerCapture.GetComponent<Image>().sprite = objectContainer.hairAccessories3FrontContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.hairAccessories3FrontContainerCapture.GetComponent<Image>().color = objectContainer.hairAccessories3FrontContainerDressUp.GetComponent<Image>().color;
		one = objectContainer.hairAccessories3FrontContainerCapture.transform.Find("Image").gameObject;
		two = objectContainer.hairAccessories3FrontContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = two.GetComponent<Image>().sprite;
		one.GetComponent<Image>().color = two.GetComponent<Image>().color;
		
		objectContainer.hairAccessories3BackContainerCapture.GetComponent<Image>().sprite = objectContainer.hairAccessories3BackContainerDressUp.GetComponent<Image>().sprite;
		objectContainer.hairAccessories3BackContainerCapture.GetComponent<Image>().color = objectContainer.hairAccessories3BackContainerDressUp.GetComponent<Image>().color;
	}
	
	/// <summary>
	/// Blanks every dress-up clothing and accessory layer at every child depth with the clear
	/// sprite; body, hands, makeup and hair are left, and colors are not reset.
	/// </summary>
	public void resetDressUp(){
		objectContainer.earingsContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		GameObject one = objectContainer.earingsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.braceletsContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.braceletsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.dressesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.dressesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.beltsContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.beltsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.tshirtContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.tshirtContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.bottomPartsContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.bottomPartsContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.shoesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.shoesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		// Back layers of shoes and veil have no children, so only their own sprite is cleared.
		objectContainer.shoesContainerBackDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.pursesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.pursesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.hairAccessoriesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.hairAccessoriesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.glassesContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.glassesContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;

		objectContainer.necklaceContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.necklaceContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.hairAccessories3FrontContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.hairAccessories3FrontContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.hairAccessories3BackContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
	}
	
	/// <summary>
	/// Blanks body, hands, makeup and hair on the dress-up screen as well, then clears all clothing
	/// through resetDressUp.
	/// </summary>
	public void ClearDressUp(){
		objectContainer.handsContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		objectContainer.girlContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.makeUpContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		GameObject one = objectContainer.makeUpContainerDressUp.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		// The hair color is not reset, only the sprite.
		objectContainer.hairContainerDressUp.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		resetDressUp();
		
	}
	
	/// <summary>
	/// Wipes the capture stage and then the main screen, ending with resetMain, so after this call
	/// the main screen shows the defaults again.
	/// </summary>
	public void ClearCapture(){
		// A temp.png in the persistent data folder is deleted if present; nothing else here reads
		// or writes that file.
		if(File.Exists(Path.Combine(Application.persistentDataPath,"temp.png"))) { 
			File.Delete(Path.Combine(Application.persistentDataPath,"temp.png"));
		}
		objectContainer.handsContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		objectContainer.girlContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.makeUpContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		GameObject one = objectContainer.makeUpContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.hairContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.earingsContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.earingsContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.braceletsContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.braceletsContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.dressesContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.dressesContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.beltsContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.beltsContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.tshirtContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.tshirtContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.bottomPartsContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.bottomPartsContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.shoesContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.shoesContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.shoesContainerBackCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.pursesContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.pursesContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = one.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.hairAccessoriesContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.hairAccessoriesContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.glassesContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.glassesContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		objectContainer.necklaceContainerCapture.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		one = objectContainer.necklaceContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearCapture.GetComponent<Image>().sprite;
		
		// The veil layers on the capture stage get the clearDressUp sprite, while all other
		// capture layers get the clearCapture sprite.
		objectContainer.hairAccessories3FrontContainerCapture.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		one = objectContainer.hairAccessories3FrontContainerCapture.transform.Find("Image").gameObject;
		one.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;
		
		objectContainer.hairAccessories3BackContainerCapture.GetComponent<Image>().sprite = objectContainer.clearDressUp.GetComponent<Image>().sprite;

		resetMain ();
	}

	/// <summary>
	/// Sets the frame flag directly; toggleCapture flips it afterwards.
	/// </summary>
	public void FrameOn(bool on){
		frame = on;
	}

	/// <summary>
	/// Hides gm if it is active. If it is inactive, a false frame shows it and sets frame true,
	/// while a true frame only flips frame to false. Trace from false: inactive becomes active with
	/// frame true; the next call hides it; the next only clears frame; the fourth shows it again.
	/// </summary>
	public void toggleCapture(GameObject gm){
		if (gm.activeInHierarchy) {
			gm.SetActive (false);
		} else {
			if(!frame){
				gm.SetActive (true);
				frame = !frame;
			}
			else{
				frame = !frame;
			}
		}
	}

	/// <summary>
	/// With checkChooser=true, an open chooser is closed first; current then makes checkDataForBuy
	/// reopen this with checkChooser=false after the item is resolved. Makeup and skin tone have no
	/// pending buy, so the load screen opens straight away.
	/// </summary>
	public void loadClicked(bool checkChooser){
		if (checkChooser) {
			MenuManager.instance.PlayStopAnimationChangeMenu();
			if(oldFlag == Buttons.skintone || oldFlag == Buttons.makeup){
				cancelChooser ();
				loadClicked(false);
			}
			else if (oldFlag != Buttons.closed) {
				// If the stored item turns out not to be owned, current stays load and the load
				// menu opens only after a later owned check.
				current = Buttons.load;
				cancelChooser ();
			} else {
				AudioManager.PlayClick ();
				MenuManager.instance.ShowLoadMenu (load);
			}
		} else {
			AudioManager.PlayClick ();
			MenuManager.instance.ShowLoadMenu (load);
		}
	}
	
	/// <summary>
	/// Leaves the main screen: closes any open chooser, copies the main look to dress-up through
	/// mainOver and shows blackScreen.
	/// </summary>
	public void nextMainClicked(bool checkChooser){
		if (checkChooser) {
			Debug.Log("Idi dalje");
			MenuManager.instance.PlayStopAnimationChangeMenu();
			// Makeup and skin tone are settled as soon as they close, so the copy and menu change
			// follow immediately.
			if(oldFlag == Buttons.skintone || oldFlag == Buttons.makeup){
				cancelChooser ();
				mainOver ();
				MenuManager.instance.ShowMenu (blackScreen);
			}
			else if (oldFlag != Buttons.closed) {
				// Any other open chooser parks the change. When its item is owned, checkDataForBuy
				// runs nextMainClicked(false) inside cancelChooser, which calls mainOver and shows
				// blackScreen, and mainOver then runs once more here. When it is not owned, only
				// the copy here runs and blackScreen waits.
				current = Buttons.nextmain;
				cancelChooser ();
				mainOver ();
			} 
			else {
				// No chooser open: the call takes the direct path below.
				nextMainClicked(false);	
			}
		} else {
			AudioManager.PlayClick ();
			mainOver ();
			MenuManager.instance.ShowMenu (blackScreen);
		}
	}
	
	/// <summary>
	/// Back from dress-up: with a chooser open the change is parked in current; otherwise
	/// blackScreen is shown at once. No look is copied in either direction.
	/// </summary>
	public void backDressUpClicked(bool checkChooser){
		if (checkChooser) {
			MenuManager.instance.PlayStopAnimationChangeMenu();
			// Unlike the main-screen handlers, makeup and skin tone get no special case here, so
			// every open chooser is closed through the parked path.
			if (oldFlag != Buttons.closed) {
				current = Buttons.backdressup;
				cancelChooser ();
			} else {
				AudioManager.PlayClick ();
				MenuManager.instance.ShowMenu (blackScreen);
			}
		} else {
			AudioManager.PlayClick ();
			MenuManager.instance.ShowMenu (blackScreen);
		}
	}
	
	/// <summary>
	/// Forward from dress-up: an open chooser is closed and the change parked; otherwise the look
	/// is copied to capture and blackScreen is shown.
	/// </summary>
	public void nextDressUpClicked(bool checkChooser){
		if (checkChooser) {
			MenuManager.instance.PlayStopAnimationChangeMenu();
			if (oldFlag != Buttons.closed) {
				current = Buttons.nextdressup;
				cancelChooser ();
			} else {
				AudioManager.PlayClick ();
				// dressUpOver runs before the menu change so the capture layers are filled when
				// the next screen appears.
				dressUpOver ();
				MenuManager.instance.ShowMenu (blackScreen);
			}
		} else {
			AudioManager.PlayClick ();
			dressUpOver ();
			MenuManager.instance.ShowMenu (blackScreen);
		}
	}
}
