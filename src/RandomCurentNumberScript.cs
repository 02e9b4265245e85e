/*
 * Draws the round's current number in the difficulty's range, kept away from the target by 10, 100
 * or 1000, and shows it on this object's text. It reads the target object's number field, so the
 * target must already be generated. restartGame and ScoreScript call the target's generator first
 * and this one second.
 */
using UnityEngine;

public class RandomCurentNumberScript : MonoBehaviour {

	public static int randomNumber;

	public GameObject randomTargetnumber;

	void Start () {
		generateRandomCurentNumber();
	}

	public void generateRandomCurentNumber (){
		if (DifficultyLevelScript.difficultyLevel == 1) {
			// The upper bound is exclusive, so this draws 1 to 99.
			randomNumber = Random.Range (1, 100);
			// Redraws while the target lies within 10 of the draw, limits included. For example, a
			// target of 50 rejects draws of 40 through 60, leaving 1-39 and 61-99.
			while (randomTargetnumber.GetComponent<RandomTargetNumberScript> ().number <= randomNumber + 10 && randomTargetnumber.GetComponent<RandomTargetNumberScript> ().number >= randomNumber - 10) {
				randomNumber = Random.Range (1, 100);
			}
			this.GetComponent<TextMesh> ().text = randomNumber.ToString ();
		}

		if (DifficultyLevelScript.difficultyLevel == 2) {
			randomNumber = Random.Range (100, 1000);
			while (randomTargetnumber.GetComponent<RandomTargetNumberScript> ().number <= randomNumber + 100 && randomTargetnumber.GetComponent<RandomTargetNumberScript> ().number >= randomNumber - 100) {
				randomNumber = Random.Range (100, 1000);
			}
			this.GetComponent<TextMesh> ().text = randomNumber.ToString ();
		}

		if (DifficultyLevelScript.difficultyLevel == 3) {
			randomNumber = Random.Range (1000, 10000);
			while (randomTargetnumber.GetComponent<RandomTargetNumberScript> ().number <= randomNumber + 1000 && randomTargetnumber.GetComponent<RandomTargetNumberScript> ().number >= randomNumber - 1000) {
				randomNumber = Random.Range (1000, 10000);
			}
			this.GetComponent<TextMesh> ().text = randomNumber.ToString ();
		}
	}
}
