/*
 * Snaps a horizontal scroll list of item images to whichever image is closest to a center marker,
 * and reports the centered item as the current selection. Awake gathers and sorts the child images
 * by x position and pairs each with its lock overlay and background image. Every frame, Update
 * finds the nearest image, handles taps that step the list one item left or right, updates lock
 * state and the hands container according to the panel's name, fills the shared data object and
 * passes it to GameManager, then eases the panel toward the centered item. Drag events switch
 * between snapping and free scrolling.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScrollSnapManager : MonoBehaviour {

    public GameObject scrollContent; //The Scroll Content Object
    public RectTransform center; //The center object (Blu Guy)
    private RectTransform panel; //Panel
    private Image[] images; //Each image
    /// <summary>
    /// Background images under the BgHolder child, sorted by x so index i belongs to images[i].
    /// </summary>
    private Image[] bgImages;
    /// <summary>
    /// Lock overlay of each item, found as the "LockItem" child of the image at the same index.
    /// </summary>
    private Image[] lockedImage;

    private float[] distance; //Distance of each image from the center

    /// <summary>
    /// Set by a tap that has just moved the list, so the next snap step is skipped for one frame.
    /// </summary>
    [HideInInspector]
    public bool touched;
    private bool dragging = false;
    private int imageDistance; //Arraying distance between each image
    private int minImageNum; //Index of the image closest to the center of the scroll view
    public float speed = 10; //Speed of lerping currently - change this to how fast you want the panel to lerp at

    private GameObject obj; //Container na kojem je prikacena skripta
    public GameObject hairPreview;

    private ObjectContainer objectContainer;

    private int mouseX;
    private Vector2 touchOrigin;
    /// <summary>
    /// Single selection record reused for every item and passed to GameManager each frame.
    /// </summary>
    MyType data;

    /// <summary>
    /// Panel x from Awake, restored in OnDisable so the list reopens at its first position.
    /// </summary>
    private int startPosition;

    void Awake()
    {
        /*
        * Rect Transform of the scroll object.
        * Panel her is the "Scroll Content" object.
        * You need the rect transform for all future referencing.
        */
        panel = scrollContent.GetComponent<RectTransform>();

        /*
        * First store all the images childed to the 
        * scroll content (ie, panel)
        * Note: scrollContent should not contain any 
        * other object other than the images which are to be snapped
        */
        Transform bgHolder = null;
        // Every child except the one named "BgHolder" is treated as a selectable item and must
        // carry an Image and a "LockItem" child.
        System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

        foreach (Transform transform in scrollContent.transform)
        {
            if (transform.name != "BgHolder")
            {
                arrayList.Add(transform.gameObject.GetComponent<Image>());
            }
            else
            {
                bgHolder = transform;
            }
        }
        images = new Image[arrayList.Count];
        Debug.Log(arrayList.Count  + " " + gameObject.name);
        lockedImage = new Image[arrayList.Count];
        for(int i=0; i<images.Length; i++)
        {
            images[i] = (Image)arrayList[i];
        }
        // Sorting by anchoredPosition.x makes index 0 the leftmost item, which the snap target
        // minImageNum * -imageDistance and the index pairing with lockedImage and bgImages depend
        // on.
        images =shellSort(images, images.Length);
        for (int i = 0; i < images.Length; i++)
        {
            lockedImage[i] = images[i].transform.Find("LockItem").GetComponent<Image>();
            
        }
        if (bgHolder != null)
        {
            bgImages = bgHolder.transform.GetComponentsInChildren<Image>();
            Debug.Log(bgImages.Length + " BACKGROUND " + gameObject.name);
            // Sorted the same way so CheckForLocked can hide the background at the same index as
            // the item.
            bgImages = shellSort(bgImages, bgImages.Length);
        }
        startPosition = (int)panel.anchoredPosition.x;
        Debug.Log("Pocetna pozicija " + gameObject.name + " " + startPosition);
        
    }

    /// <summary>
    /// Sorts the array in place by anchoredPosition.x, ascending, and returns the same array. The
    /// gaps are 2 and then 1; the final gap-1 pass is a plain insertion sort, so the result is
    /// fully ordered whatever the first pass leaves.
    /// </summary>
    Image[] shellSort(Image[] numbers, int array_size)
    {
        int i, j, increment;
        increment = 2;
        while (increment > 0)
        {
            for (i = 0; i < array_size; i++)
            {
                j = i;
                Image temp = numbers[i];
                while ((j >= increment) && (numbers[j - increment].rectTransform.anchoredPosition.x > temp.rectTransform.anchoredPosition.x))
                {
                    numbers[j] = numbers[j - increment];
                    j = j - increment;
                }
                numbers[j] = temp;
            }
            // Trace: 2/2 is 1, so the gap becomes 1; after that pass 1/2 is 0 and the gap is 1, so
            // it becomes 0 and the loop ends.
            if (increment / 2 != 0)
                increment = increment / 2;
            else if (increment == 1)
                increment = 0;
            else
                increment = 1;
        }
        return numbers;
    }

    // Use this for initialization
    void Start () {
        for (int i = 0; i < images.Length; i++)
        {
            // leaveHands is true here, so these calls never touch objectContainer, which is only
            // assigned below.
            CheckForLocked(images[i].sprite.name, images[i].color.ToHexStringRGBA(), i, true);
        }
       
        data = new MyType();
        touched = false;
        obj = gameObject;
        print(obj.name);

        //Get Distance
        distance = new float[images.Length];
        // The next line takes the item spacing from images 0 and 1 alone, so the list needs at
        // least two items and the snap math assumes they are evenly spaced.
        objectContainer = ObjectContainer.instance;
        //Get distance between image 0 and image 1
        imageDistance = (int)Mathf.Abs(images[1].GetComponent<RectTransform>().anchoredPosition.x - images[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    /// <summary>
    /// An item counts as unlocked when PlayerPrefs has the key sprite name + space + color string.
    /// Unless leaveHands is set, the hands container is also shown for unlocked items and hidden for
    /// locked ones.
    /// </summary>
    public void CheckForLocked(string name, string color, int position, bool leaveHands = true)
    {
        
        // When an item is unlocked, its lock overlay and its background at the same index are
        // hidden together.
        if (PlayerPrefs.HasKey(name +" " + color))
        {
            lockedImage[position].gameObject.SetActive(false);
            bgImages[position].gameObject.SetActive(false);
            if (!leaveHands)
            {
                objectContainer.handsContainerDressUp.SetActive(true);
            }
        }
        else
        {
            lockedImage[position].gameObject.SetActive(true);
            bgImages[position].gameObject.SetActive(true);
            if (!leaveHands)
            {
                objectContainer.handsContainerDressUp.SetActive(false);
            }
        }
    }

    void Update()
    {
        //Check the distance between each image and the center (Blue guy) and store it in the float array
        for (int i = 0; i < images.Length; i++)
        {
            // Distances use world-space x, not anchored positions, so the center marker and the
            // images can sit under different parents.
            distance[i] = Mathf.Abs(center.transform.position.x - images[i].transform.position.x);
        }
        //Get the minimum distance out of all the images
        float minDistance = Mathf.Min(distance);

        //find the index no. of the image which is closest to the center (Blu guy) and store it at minImageNum
        for (int i = 0; i < images.Length; i++)
        {
            // If two images are equally close, the later index wins because each match overwrites
            // the last.
            if (minDistance == distance[i])
            {
                minImageNum = i;
            }
        }

        if(Input.touchCount > 0)
        {
            Debug.Log(Input.touchCount);
        }
        // Touches are ignored while the buy panel is open.
        if (Input.touchCount > 0 && !objectContainer.buyPanelDressUp.activeSelf)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
            {
                touchOrigin = touch.position;
            }
            else if (touch.phase == TouchPhase.Ended && touchOrigin.x >= 0)
            {
                Vector2 end = touch.position;
                float distance = Mathf.Abs(end.x - touchOrigin.x);

                // A tap counts only if the finger moved under 10 pixels horizontally and started
                // in the middle two thirds of the screen; with a height of 1200 that is y between
                // 200 and 1000.
                if (distance < 10 && touchOrigin.y > Screen.height / 6 && touchOrigin.y < 5 * Screen.height / 6)
                {
                    
                    mouseX = (int)touchOrigin.x;
                    MoveScroll();
                    touched = true;
                }
                
                // Marks the touch as used, so an Ended phase with no new Began is ignored.
                touchOrigin.x = -1;

            }
        }
        //zakljucavanje dugmadi za odabir items i pohvata
        for (int i = 0; i < lockedImage.Length; i++)
        {
            // Only the centered item's lock button can be pressed, so a purchase always targets
            // the visible selection.
            if (i != minImageNum)
            {
                lockedImage[i].gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
                lockedImage[i].gameObject.GetComponent<Button>().interactable = true;

            }
        }
        if (!dragging)
        {
            // obj is this GameObject, so this checks that the panel itself is active.
            if (obj.GetComponent<Animator>().gameObject.activeSelf)
            {
                // Hands are shown first; the CheckForLocked calls below with leaveHands false may
                // hide them again for a locked item.
                objectContainer.handsContainerDressUp.SetActive(true);

                // Panel names not listed here still reach GameManager.setData, with data as it was
                // last set.
                switch (obj.name)
                {
                    case "HairstylePanel":
                        hairPreview.GetComponent<Image>().sprite = images[minImageNum].sprite;
                        hairPreview.GetComponent<Image>().color = images[minImageNum].color;
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        break;
                    case "BottomParts":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, false);
                        setData(minImageNum);
                        break;
                    case "Shoes":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true );
                        setData(minImageNum);
                        ShoesBackground.instance.setPosition(minImageNum);
                        break;
                    case "Dresses":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, false);
                        setData(minImageNum);
                        break;
                    case "Belts":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, false);
                        setData(minImageNum);
                        break;
                    case "TShirt":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, false);
                        setData(minImageNum);
                        break;
                    case "Necklace":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        break;
                    case "Glasses":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        break;
                    case "Purses":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, false);
                        setData(minImageNum);
                        break;
                    case "Earings":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        break;
                    case "HairAccessories":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        break;
                    case "Bracelets":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        break;
                    case "HairAccessories3Front":
                        CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                        setData(minImageNum);
                        ClothesBackground.instance.setPosition(minImageNum);
                        break;
                }
                // The selection is sent every frame while not dragging, not only when it changes.
                GameManager.instance.setData(data);
                if (!touched)
                {
                    // Target example: with a spacing of 300 and item 2 centered, the panel eases
                    // toward x = -600. After a tap this is skipped once, because minImageNum was
                    // computed before MoveScroll moved the panel and would pull it back.
                    LerpToImage(minImageNum * -imageDistance);
                }
                else
                {
                    touched = false;
                }
            }
        }

        // While dragging, the panels listed below hide the hands whatever the lock state.
        if (dragging)
        {
            switch (obj.name)
            {
                case "BottomParts":
                    objectContainer.handsContainerDressUp.SetActive(false);
                    CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                    break;
                case "TShirt":
                    CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                    objectContainer.handsContainerDressUp.SetActive(false);
                    break;
                case "Dresses":
                    CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                    objectContainer.handsContainerDressUp.SetActive(false);
                    break;
                case "Purses":
                    // CheckForLocked with false may show the hands, but the next line always hides
                    // them again.
                    CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, false);
                    objectContainer.handsContainerDressUp.SetActive(false);
                    break;
                default:
                    CheckForLocked(images[minImageNum].sprite.name, images[minImageNum].color.ToHexStringRGBA(), minImageNum, true);
                    break;
            }
            


        }
        
        

    }

    //Lerp to target position
    void LerpToImage(int position)
    {
        // Covers the fraction deltaTime * speed of the remaining gap each frame. With speed 10 and
        // a 0.016 s frame that is 16 percent, so the panel approaches the target smoothly;
        // Mathf.Lerp clamps t at 1, so a long frame snaps it straight there.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * speed);
        Vector2 nextPosition = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = nextPosition;
    }
    /*
     * Functions for events set for event trigger:
     * Begin Drag - when drag starts - execute StartDrag function
     * End Drag - when drag ends - execute endDrag function
     * These are set in the inspector's event trigger component
     */
    public void StartDrag()
    {
        // While dragging is true, Update stops snapping and leaves the position to the scroll
        // view.
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }
    //Pointer functions

    public void mouseDown()
    {
    }

    public void mouseUp()
    {
    }

    //called when buttons are pressed
    public void MoveScroll()
    {
        int width = Screen.width;
        // A tap on the right half steps to the next item and one on the left half to the previous
        // one, with no step past either end. Example: neighbors at x 300 and 600 move the panel by
        // -300; the values are truncated to int.
        if (mouseX > width/2)
        {
            if (minImageNum < images.Length -1)
            {
                Debug.Log("Desno");
                int distance = Mathf.Abs((int)images[minImageNum + 1].GetComponent<RectTransform>().anchoredPosition.x - (int)images[minImageNum].GetComponent<RectTransform>().anchoredPosition.x);
                panel.anchoredPosition = new Vector2((int)panel.anchoredPosition.x - distance, panel.anchoredPosition.y);
            }
        }
        else
        {
            if (minImageNum != 0)
            {
                Debug.Log("Levo");
                int distance = Mathf.Abs((int)images[minImageNum - 1].GetComponent<RectTransform>().anchoredPosition.x - (int)images[minImageNum].GetComponent<RectTransform>().anchoredPosition.x);
                panel.anchoredPosition = new Vector2((int)panel.anchoredPosition.x + distance, panel.anchoredPosition.y);
            }
        }
          
    }

    void OnDisable()
    {
        // Resetting here means the next time the panel is shown, it starts from the position saved
        // in Awake, with the hands visible.
        panel.anchoredPosition = new Vector2(startPosition, panel.anchoredPosition.y);
        ObjectContainer.instance.handsContainerDressUp.SetActive(true);
    }

    /// <summary>
    /// Records the panel name, sprite name, image and color string of the item at position in the
    /// shared data object.
    /// </summary>
    void setData(int position)
    {
        data.objName = obj.name;
        data.itemName = images[position].sprite.name;
        data.image = images[position];
        data.color = images[position].color.ToHexStringRGBA();
    }

}
