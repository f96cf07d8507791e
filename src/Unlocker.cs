/*
 * On Awake, stores an empty PlayerPrefs entry keyed by this Image's sprite name, a space, and its
 * RGBA hex color.
 */
using UnityEngine;
using UnityEngine.UI;

public class Unlocker : MonoBehaviour {
	void Awake(){
		Image myImage = GetComponent<Image>();
		if (!PlayerPrefs.HasKey (myImage.sprite.name + " " + myImage.color.ToHexStringRGBA())) {
			PlayerPrefs.SetString (myImage.sprite.name+" "+myImage.color.ToHexStringRGBA(), string.Empty);
			PlayerPrefs.Save ();
		}
	}
}
