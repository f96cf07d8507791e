using UnityEngine.UI;

/// <summary>
/// The item a chooser strip has centred: its strip (objName), sprite name, colour as RGBA hex and
/// Image. The strings start empty, which the callers read as "no item".
/// </summary>
public class MyType
{
    public string objName = string.Empty;
    public string itemName = string.Empty;
    public string color = string.Empty;
    public Image image;
}
