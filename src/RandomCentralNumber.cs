/*
 * At start, draws a number for the static difficulty level (1-99, 100-999 or 1000-9999) and shows
 * it on centralNumber. Any other level leaves both the number and the text unchanged.
 */
using UnityEngine;

public class RandomCentralNumber : MonoBehaviour {

	public GameObject centralNumber;

	public static int randomNumber;

	void Start () {
		if (DifficultyLevelScript.difficultyLevel == 1){
			randomNumber = Random.Range (1, 100);
			centralNumber.GetComponent<TextMesh>().text = randomNumber.ToString();
		}
		
		if (DifficultyLevelScript.difficultyLevel == 2){
			randomNumber = Random.Range (100, 1000);
			centralNumber.GetComponent<TextMesh>().text = randomNumber.ToString();
		}
		
		if (DifficultyLevelScript.difficultyLevel == 3){
			randomNumber = Random.Range (1000, 10000);
			centralNumber.GetComponent<TextMesh>().text = randomNumber.ToString();
		}
	}
}
