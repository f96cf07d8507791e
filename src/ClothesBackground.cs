/*
 * Keeps the veil's back layer in step with its front layer and supplies the back image for the
 * selected veil. Awake gathers the Image of each direct child of scrollContent and sorts them left
 * to right by anchored x. An index set through setPosition therefore picks the image at that place
 * along the strip. Update copies the front panel's position onto the back panel every frame and
 * closes this object's animator once the veil's animator is closed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClothesBackground : MonoBehaviour
{
    public static ClothesBackground instance;
    public GameObject veil;
    public RectTransform frontPanel;
    public RectTransform panel;

    public GameObject scrollContent;
    private Image[] imagesVeil;

    private int minImageNum;
    private int startPosition;

    void Awake()
    {
        instance = this;

        ArrayList temp = new ArrayList();
        
        foreach (Transform t in scrollContent.transform)
        {
            // Each direct child needs an Image component, because the sort reads rectTransform
            // from every entry.
            temp.Add(t.gameObject.GetComponent<Image>());
        }

        imagesVeil = new Image[temp.Count]; 

        for (int i=0; i<imagesVeil.Length; i++)
        {
            imagesVeil[i] = (Image)temp[i];
        }

        imagesVeil = shellSort(imagesVeil, imagesVeil.Length);

        startPosition = (int)panel.anchoredPosition.x;
    }

    public Image[] getImages()
    {
        return imagesVeil;
    }

    /// <summary>
    /// The gap goes 2, then 1, then 0; the gap-1 pass is a full insertion sort, so the result is
    /// ascending by x.
    /// </summary>
    private Image[] shellSort(Image[] numbers, int array_size)
    {
        int i, j, increment;
        Image temp;

        increment = 2;
        while (increment > 0)
        {

            for (i = 0; i < array_size; i++)
            {
                j = i;
                temp = numbers[i];
                while ((j >= increment) && (numbers[j - increment].rectTransform.anchoredPosition.x > temp.rectTransform.anchoredPosition.x))
                {
                    numbers[j] = numbers[j - increment];
                    j = j - increment;
                }
                numbers[j] = temp;
            }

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
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        panel.anchoredPosition = frontPanel.anchoredPosition;

        if (veil.GetComponent<Animator>().GetBool("IsOpen") == false)
        {
            this.GetComponent<Animator>().SetBool("IsOpen", false);
        }
    }

    public void setPosition(int position)
    {
        minImageNum = position;
    }

    public Image getBackImage()
    {
        return imagesVeil[minImageNum];
    }

}
