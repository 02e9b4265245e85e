/*
 * Sets this UI Image's sprite to the background entry at index RandomBackground.randomColour.
 */
using UnityEngine;

public class PannelColour : MonoBehaviour {

	public Sprite[] background;
	// Use this for initialization
	void Start () {

		GetComponent<UnityEngine.UI.Image> ().sprite = background [RandomBackground.randomColour];
	}
}
