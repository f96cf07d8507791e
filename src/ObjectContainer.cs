using UnityEngine;

/// <summary>
/// Holds the scene's girl containers (styling, preview, dress-up and photo screen), the buy
/// dialog and the clear sprites, so that every script reaches them through one instance.
/// </summary>
public class ObjectContainer : MonoBehaviour
{
    public static ObjectContainer instance;

    public GameObject beltsContainerCapture;
    public GameObject beltsContainerDressUp;
    public GameObject bottomPartsContainerCapture;
    public GameObject bottomPartsContainerDressUp;
    public GameObject braceletsContainerCapture;
    public GameObject braceletsContainerDressUp;
    public GameObject buyPanelDressUp;
    public GameObject clearCapture;
    public GameObject clearDressUp;
    public GameObject dressesContainerCapture;
    public GameObject dressesContainerDressUp;
    public GameObject earingsContainerCapture;
    public GameObject earingsContainerDressUp;
    public GameObject girlContainer;
    public GameObject girlContainerCapture;
    public GameObject girlContainerDressUp;
    public GameObject girlContainerPreview;
    public GameObject glassesContainerCapture;
    public GameObject glassesContainerDressUp;
    public GameObject hairAccessories3BackContainerCapture;
    public GameObject hairAccessories3BackContainerDressUp;
    public GameObject hairAccessories3FrontContainerCapture;
    public GameObject hairAccessories3FrontContainerDressUp;
    public GameObject hairAccessoriesContainerCapture;
    public GameObject hairAccessoriesContainerDressUp;
    public GameObject hairContainer;
    public GameObject hairContainerCapture;
    public GameObject hairContainerDressUp;
    public GameObject handsContainer;
    public GameObject handsContainerCapture;
    public GameObject handsContainerDressUp;
    public GameObject handsContainerPreview;
    public GameObject makeUpContainer;
    public GameObject makeUpContainerCapture;
    public GameObject makeUpContainerDressUp;
    public GameObject makeUpContainerPreview;
    public GameObject necklaceContainerCapture;
    public GameObject necklaceContainerDressUp;
    public GameObject pursesContainerCapture;
    public GameObject pursesContainerDressUp;
    public GameObject shoesContainerBackCapture;
    public GameObject shoesContainerBackDressUp;
    public GameObject shoesContainerCapture;
    public GameObject shoesContainerDressUp;
    public GameObject tshirtContainerCapture;
    public GameObject tshirtContainerDressUp;

    void Awake()
    {
        instance = this;
    }
}
