/*
 * Keeps the Image children of scrollContent ordered left to right and exposes them through a
 * static instance. Awake gathers and sorts them once, so index 0 is the leftmost. setPosition
 * chooses an index and getBackImage returns that image. Each frame, Update moves panel to
 * frontPanel's position and closes this object's animator whenever the shoes animator is not open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShoesBackground : MonoBehaviour {

	public static ShoesBackground instance;

    public GameObject shoes;
    public RectTransform frontPanel;
    public RectTransform panel;
    public GameObject scrollContent;

    private Image[] imagesShoes;

    private int minImageNum = 0;
    private int startPosition;

    void Awake()
    {

		instance = this;
		// Every direct child of scrollContent is expected to carry an Image, because the sort
		// reads each entry's rectTransform.
		ArrayList images = new ArrayList ();

        foreach (Transform image in scrollContent.transform)
        {
            images.Add(image.gameObject.GetComponent<Image>());
        }

        imagesShoes = new Image[images.Count];

        for (int i = 0; i < imagesShoes.Length; i++ )
        {
            imagesShoes[i] = (Image)images[i];
        }

        imagesShoes = shellSort(imagesShoes, imagesShoes.Length);

        startPosition = (int)panel.anchoredPosition.x;
    }

    public Image[] getImages()
    {
        return imagesShoes;
    }

    private Image[] shellSort(Image[] numbers, int array_size)
    {
        int i, j, increment;
        Image temp;

        // The gap goes 2, then 1, then 0, so there is one gap-2 pass and then a plain insertion
        // pass that sorts by anchoredPosition.x ascending; x values 30, 10, 20 become 20, 10, 30
        // and then 10, 20, 30.
        increment = 2;
        while (increment > 0)
        {
            for (i = 0; i < array_size; i++)
            {
                j = i;
                temp = numbers[i];
                while ((j >= increment) && numbers[j - increment].rectTransform.anchoredPosition.x > temp.rectTransform.anchoredPosition.x)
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

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        panel.anchoredPosition = frontPanel.anchoredPosition;

		if (!shoes.GetComponent<Animator>().GetBool("IsOpen"))
		{
			GetComponent<Animator>().SetBool("IsOpen", false);
		}
	}

    public void setPosition(int position)
    {
        minImageNum = position;
    }

    /// <summary>
    /// position must be a valid index into the sorted array; the default 0 returns the leftmost
    /// image.
    /// </summary>
    public Image getBackImage()
    {
        return imagesShoes[minImageNum];
    }
}
