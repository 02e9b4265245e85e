/*
 * Each frame shows the foregroundBottom sprite at RandomBackground.randomColour's index, one
 * sprite per background colour.
 */
using UnityEngine;

public class RandomForegroundBottom : MonoBehaviour {

	public Sprite[] foregroundBottom;
	public GameObject background;

	void Update (){
		randomBackgroundColour ();
	}

	public void randomBackgroundColour () {
		GetComponent<SpriteRenderer>().sprite = foregroundBottom [RandomBackground.randomColour];
	}
}
