using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class contain shadow effect
/// </summary>
public class ShadowColorChange : MonoBehaviour {

    /// <summary>
    /// Setting shadow color.
    /// </summary>
    public Color shadowColor;

    /// <summary>
    /// Finds the and set color.
    /// </summary>
    public void FindAndSetColor() {

        //Get all shadow gameobjects.
        Shadow[] shadows = GameObject.FindObjectsOfType<Shadow>();

        //Set color to all shadow effects
        foreach (Shadow shadow in shadows)
        {
            // FindObjectsOfType returns only active objects, so shadows on inactive objects keep
            // their old colour.
            shadow.effectColor = shadowColor;
        }
    }
}
