/*
 * Each frame labels this text with the static difficulty level's number range; other levels keep
 * the last label.
 */
using UnityEngine;

public class RangeSelected : MonoBehaviour {

	void Update () {
		if (DifficultyLevelScript.difficultyLevel == 1){
			GetComponent<TextMesh>().text = "1-99";
		}
		
		if (DifficultyLevelScript.difficultyLevel == 2){
			GetComponent<TextMesh>().text = "100-999";
		}
		
		if (DifficultyLevelScript.difficultyLevel == 3){
			GetComponent<TextMesh>().text = "1000-9999";
		}
	}
}
