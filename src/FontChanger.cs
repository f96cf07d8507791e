/*
 * Sets the assigned font on every UI Text under this object, inactive ones included, when
 * ChangeFont is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontChanger : MonoBehaviour {

	public Font font;
	
	public void ChangeFont()
	{
		if(font != null)
		{
			Text[] txtElements = GetComponentsInChildren<Text>(true);
			if(txtElements != null)
			{
				for(int i = 0; i < txtElements.Length; i++)
				{
					txtElements[i].font = font;
				}
			}
		}
	}

	void Start () {
	}
}
