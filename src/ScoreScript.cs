/*
 * Shows the score and advances the round when the current number equals the target. Each frame it
 * parses both number texts. On a match it adds 100, starts the ring pulse and level sound, and
 * fades each background in or out by its alpha. It then rerolls the target and the current number
 * and replaces every clone cube with a particle effect. The best score for each speed and range
 * pair is kept in PlayerPrefs under its own key.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {

	public GameObject curentNumber;
	public GameObject targetNumber;
	public GameObject background;
	public GameObject background2;
	public GameObject nextLvlSound;
	public GameObject particleSystemNormal;
	public GameObject ring;

	/// <summary>
	/// Static, so the value shown here and the one cleared by resetScore are the same count.
	/// </summary>
	public static int score;
	public static bool once = true;
    public AudioClip nextLvl;
	public GameObject gameOver;

	private GameObject[] cubes;

	public static string selectedDifficulty;

	void Update () {
		// Both texts must hold whole numbers; otherwise int.Parse throws and the rest of Update is
		// skipped that frame.
		int curNumb = int.Parse (curentNumber.GetComponent<TextMesh> ().text);
		int targNumb = int.Parse (targetNumber.GetComponent<TextMesh> ().text);
		
		// The text is written before the match check, so a 100-point gain shows on the next frame.
		GetComponent<TextMesh>().text = score.ToString ();
		
		if (curNumb == targNumb) {
			score = score + 100;
			playerPrefs ();
			ring.GetComponent<RingAnimation>().enabled = true;

			// The sound plays only when the stored setting is exactly "on".
			if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
				nextLvlSound.GetComponent<AudioSource>().PlayOneShot(nextLvl);
			}

			// An opaque layer fades out and any other fades in, so the two backgrounds swap. If
			// layer 1 is at alpha 1 and layer 2 at 0, layer 1 fades out while layer 2 fades in.
			if (background.GetComponent<SpriteRenderer> ().color.a >= 1) {
				background.GetComponent<FadeOut> ().enabled = true;
			} else {
				background.GetComponent<FadeIn> ().enabled = true;
			}

			if (background2.GetComponent<SpriteRenderer> ().color.a >= 1) {
				background2.GetComponent<FadeOut> ().enabled = true;
			} else {
				background2.GetComponent<FadeIn> ().enabled = true;
			}

			// The target is rerolled first because the current-number generator reads it to stay
			// clear of it.
			targetNumber.GetComponent<RandomTargetNumberScript> ().generateRandomTargetNumber ();
			curentNumber.GetComponent<RandomCurentNumberScript> ().generateRandomCurentNumber ();

			cubes = GameObject.FindGameObjectsWithTag ("clone");
			foreach (GameObject cube in cubes) {
				Instantiate (particleSystemNormal, cube.transform.position, Quaternion.identity);
				Destroy (cube);
			}
		}

		// Runs every frame, so a best score is saved as soon as the score passes it, not only at
		// game over.
		playerPrefs ();	
	}

	public void resetScore () {
		score = 0;
		GetComponent<TextMesh>().text = score.ToString ();
	}

	public void pauseGame () {
		cubes = GameObject.FindGameObjectsWithTag ("clone");
		foreach (GameObject cube in cubes) {
			Destroy (cube);
		}
	}

	void playerPrefs (){
		// There are nine keys, one for each speed from 1 to 3 combined with each range level from
		// 1 to 3. Any other values leave both selectedDifficulty and PlayerPrefs unchanged.
		if (DifficultyLevelScript.speed == 1){

			if (DifficultyLevelScript.difficultyLevel == 1){
				// selectedDifficulty is a static label of the speed and range, set each time a
				// best score is checked.
				selectedDifficulty = "SLOW_1-99";
				// The stored best is overwritten when the score beats it, or while it still equals
				// the stored firstTime value.
				if (PlayerPrefs.GetInt ("EasySlow") < score || (PlayerPrefs.GetInt ("EasySlow") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("EasySlow", score);
				}
			}

			if (DifficultyLevelScript.difficultyLevel == 2){
				selectedDifficulty = "SLOW_100-999";
				if (PlayerPrefs.GetInt ("MediumSlow") < score || (PlayerPrefs.GetInt ("MediumSlow") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("MediumSlow", score);
				}
			}

			if (DifficultyLevelScript.difficultyLevel == 3){
				selectedDifficulty = "SLOW_1000-9999";
				if (PlayerPrefs.GetInt ("HardSlow") < score || (PlayerPrefs.GetInt ("HardSlow") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("HardSlow", score);
				}
			}
		}

		if (DifficultyLevelScript.speed == 2){

			if (DifficultyLevelScript.difficultyLevel == 1){
				selectedDifficulty = "MEDIUM_1-99";
				if (PlayerPrefs.GetInt ("EasyMedium") < score || (PlayerPrefs.GetInt ("EasyMedium") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("EasyMedium", score);
				}
			}

			if (DifficultyLevelScript.difficultyLevel == 2){
				selectedDifficulty = "MEDIUM_100-999";
				if (PlayerPrefs.GetInt ("MediumMedium") < score || (PlayerPrefs.GetInt ("MediumMedium") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("MediumMedium", score);
				}
			}

			if (DifficultyLevelScript.difficultyLevel == 3){
				selectedDifficulty = "MEDIUM_1000-9999";
				if (PlayerPrefs.GetInt ("HardMedium") < score || (PlayerPrefs.GetInt ("HardMedium") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("HardMedium", score);
				}
			}
		}

		if (DifficultyLevelScript.speed == 3){

			if (DifficultyLevelScript.difficultyLevel == 1){
				selectedDifficulty = "FAST_1-99";
				if (PlayerPrefs.GetInt ("EasyFast") < score || (PlayerPrefs.GetInt ("EasyFast") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("EasyFast", score);
				}
			}

			if (DifficultyLevelScript.difficultyLevel == 2){
				selectedDifficulty = "FAST_100-999";
				if (PlayerPrefs.GetInt ("MediumFast") < score || (PlayerPrefs.GetInt ("MediumFast") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("MediumFast", score);
					Debug.Log("Score : " + score);
				}
			}

			if (DifficultyLevelScript.difficultyLevel == 3){
				selectedDifficulty = "FAST_1000-9999";
				if (PlayerPrefs.GetInt ("HardFast") < score || (PlayerPrefs.GetInt ("HardFast") == PlayerPrefs.GetInt ("firstTime"))){
					PlayerPrefs.SetInt("HardFast", score);
				}
			}
		}
	}

	public void ScoreOnceTrue () {
		once = true;
	}
}
