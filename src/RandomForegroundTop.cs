/*
 * Each frame shows the foregroundTop sprite indexed by RandomBackground.randomColour, one sprite
 * per background colour.
 */
using UnityEngine;

public class RandomForegroundTop : MonoBehaviour {

	public Sprite[] foregroundTop;
	public GameObject background;

	void Update (){
		randomBackgroundColour ();
	}

	public void randomBackgroundColour () {
		GetComponent<SpriteRenderer>().sprite = foregroundTop [RandomBackground.randomColour];
	}
}
