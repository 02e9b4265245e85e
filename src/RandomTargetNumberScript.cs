using UnityEngine;

/// <summary>
/// Target number for the current difficulty, anywhere in its range: 1-99, 100-999 or 1000-9999, as
/// in the start number script. Int Random.Range excludes the maximum.
/// </summary>
public class RandomTargetNumberScript : MonoBehaviour {

	public static int randomNumber;
	/// <summary>
	/// Instance copy that RandomCurentNumberScript reads to keep the start away from the target.
	/// </summary>
	public int number;

	void Start () {
		generateRandomTargetNumber();
	}

	public void generateRandomTargetNumber (){

		if (DifficultyLevelScript.difficultyLevel == 1){
			randomNumber = Random.Range (1, 100);
			number = randomNumber;
			this.GetComponent<TextMesh>().text = randomNumber.ToString();
		}

		if (DifficultyLevelScript.difficultyLevel == 2){
			randomNumber = Random.Range (100, 1000);
			number = randomNumber;
			this.GetComponent<TextMesh>().text = randomNumber.ToString();
		}

		if (DifficultyLevelScript.difficultyLevel == 3){
			randomNumber = Random.Range (1000, 10000);
			number = randomNumber;
			this.GetComponent<TextMesh>().text = randomNumber.ToString();
		}
	}
}
