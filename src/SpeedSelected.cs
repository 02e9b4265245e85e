/*
 * Shows the chosen difficulty speed as a word each frame; values other than 1, 2 or 3 leave the
 * text unchanged.
 */
using UnityEngine;

public class SpeedSelected : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	

		if(DifficultyLevelScript.speed == 1) {
			GetComponent<TextMesh>().text = "Slow";
		}


		if(DifficultyLevelScript.speed == 2) {
			GetComponent<TextMesh>().text = "Medium";
		}

		if(DifficultyLevelScript.speed == 3) {
			GetComponent<TextMesh>().text = "Fast";
		}
	}
}
