/*
 * Handles Escape-key navigation between the menus, the pause screen and the game-over screen, and
 * resets a round. Each Escape press checks which panels are active and sets other scripts' static
 * animation flags to fly panels in or out. Pausing switches off the spawner and every cube's
 * AutoMoveDown, and resuming switches them back on. restartGame clears the score and cubes,
 * rerolls the target before the current number and returns to the main menu. A static shakeCamera
 * flag, polled each frame, starts a damped noise shake of the main camera.
 */
using UnityEngine;
using System.Collections;

public class RestartGame : MonoBehaviour {
	public GameObject gameOver;
	public GameObject pause;
	public GameObject mainMenu;
	public GameObject numbRange;
	public GameObject options;
	public GameObject help;
	public GameObject game;
	public GameObject cubeSpawner;
	public GameObject score;
	public GameObject targetNumber;
	public GameObject curentNumber;
	public GameObject canvasBackground;
	public GameObject gameOverHomeButton;
	public GameObject tutorial;
	public GameObject skipTutorial;
	public GameObject background1;
	public GameObject background2;

	public GameObject[] cubes;

	/// <summary>
	/// Gates the main-menu Escape branches. GameplayTrue and GameplayFalse set it together with the
	/// two backgrounds' active state.
	/// </summary>
	public static bool gameplay;

	public float duration = 1;
	public float speed = 1.0f;
	public float magnitude = 0.01f;
	/// <summary>
	/// Starts true, so the camera shakes once on the first frame; setting it again requests another
	/// shake.
	/// </summary>
	public static bool shakeCamera = true;

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// All branches run in order within one press, so a panel change made here is visible
			// to the later checks. While the tutorial is active, only the last branch applies.
			if (gameOver.activeInHierarchy == true && (tutorial.activeInHierarchy == false)) {
				Debug.Log ("GameOverActive");
				restartGame ();
				AnimateGameOver.transparencyTrue = false;
				GetComponent<AnimateCanvasBackground> ().BackgroundTransparentFalse ();
				GetComponent<GameOver> ().NormalColour ();
				background1.SetActive(false);
				background2.SetActive(false);
			}
			
			if (pause.activeInHierarchy == true && (tutorial.activeInHierarchy == false)) {
				Debug.Log ("PauseActive");
				AnimatePauseMenu.flyIn = false;
				AnimatePauseMenu.flyOut = true;
				AnimatePauseMenu.transparencyTrue = false;
				UnpauseCubes ();
				GetComponent<AnimateTrashCan> ().enabled = true;
				GetComponent<AnimateTrashCan> ().activateCubeSpawner ();
				AnimateCanvasBackground.flyDown = false;
				AnimateCanvasBackground.flyUp = true;
			} else if (game.activeInHierarchy == true && (gameOver.activeInHierarchy == false) && (tutorial.activeInHierarchy == false)) {
				Debug.Log ("PauseNotActive");
				AnimatePauseMenu.flyOut = false;
				pause.SetActive (true);
				PauseCubes ();
				GetComponent<AnimateTrashCan> ().enabled = false;
				AnimateCanvasBackground.flyUp = false;
				AnimatePauseMenu.flyIn = true;
			}

			if (numbRange.activeInHierarchy == true && !(gameplay) && (tutorial.activeInHierarchy == false)) {
				Debug.Log ("NumberRangeActive");
				GetComponent<AnimateDifficultyPanel>().Reset();
				AnimationMainMenu.startButtonPressed = false;
				AnimateDifficultyPanel.flyDown = false;
				AnimateDifficultyPanel.flyUp = true;
				AnimationMainMenu.animateIn = true;
				background1.SetActive(false);
				background2.SetActive(false);
			}
			
			if (options.activeInHierarchy == true && !(gameplay) && (tutorial.activeInHierarchy == false)) {
				Debug.Log ("OptionsActive");
				AnimationMainMenu.animateIn = true;
				AnimationMainMenu.optionsButtonPressed = false;
				AnimateOptionsMenu.flyIn = false;
				AnimateOptionsMenu.flyOut = true;
				background1.SetActive(false);
				background2.SetActive(false);
			}

			if (tutorial.activeInHierarchy == true) {
				Debug.Log ("tutorial");
				AnimationMainMenu.animateIn = true;
				AnimationMainMenu.helpButtonPressed = false;
				AnimateHelpMenu.flyIn = false;
				AnimateHelpMenu.flyOut = true;
				AnimateCanvasBackground.flyUp = false;
				AnimateCanvasBackground.flyDown = true;
				TutorialScript.tutorialStart = false;
				// Invoking the skip button's onClick runs its listeners just as a tap would.
				skipTutorial.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
				background1.SetActive(false);
				background2.SetActive(false);
			}
			
		}
		
		if (shakeCamera) {
			shakeCamera = false;
			PlayShake ();
		}
	}
	
	public void PauseCubes() {
		cubeSpawner.SetActive (false);
		// Only cubes tagged clone that exist at this call are stopped, and each one needs an
		// AutoMoveDown component.
		cubes = GameObject.FindGameObjectsWithTag ("clone");
		foreach (GameObject cube in cubes) {
			cube.GetComponent<AutoMoveDown> ().enabled = false;
		}
	}
	
	public void UnpauseCubes() {
		cubes = GameObject.FindGameObjectsWithTag ("clone");
		foreach (GameObject cube in cubes) {
			cube.GetComponent<AutoMoveDown> ().enabled = true;
		}
	}
	
	public void Resume() {
		AnimatePauseMenu.flyIn = false;
		AnimateCanvasBackground.flyDown = false;
	}

	public void restartGame(){
		score.GetComponent<ScoreScript> ().resetScore ();
		// The target is generated first because the current-number generator rerolls until it is
		// clear of that target.
		targetNumber.GetComponent<RandomTargetNumberScript> ().generateRandomTargetNumber ();
		curentNumber.GetComponent<RandomCurentNumberScript> ().generateRandomCurentNumber ();
		GetComponent<AnimateCanvasBackground> ().BackgroundTransparentFalse ();
		GetComponent<GameOver> ().NormalColour ();
		GetComponent<GameOver> ().currentNumberZero ();
		GetComponent<GameOver> ().onceTrue ();
		resetRecycle ();
		cubes = GameObject.FindGameObjectsWithTag ("clone");
		foreach (GameObject cube in cubes) {
			// Destroy takes effect at the end of the frame, so these cubes still exist for the
			// rest of it.
			Destroy (cube);
		}
		game.SetActive (false);
		gameOver.SetActive (false);
		GetComponent<AnimateCanvasBackground> ().FlyDown ();
		cubeSpawner.SetActive (true);
		cubeSpawner.GetComponent<CubeSpawner>().ResetCubeSpawnerTimer();
		gameplay = false;
		AnimationMainMenu.animateIn = true;
		background1.SetActive(false);
		background2.SetActive(false);
	}

	public void resetRecycle (){
		CollisionScriptPlus.plusTrashCan = false;
		CollisionScriptMinus.minusTrashCan = false;
		CollisionScriptMultiply.multiplyTrashCan = false;
		CollisionScriptDivide.divideTrashCan = false;
	}

	public void quitApplication () {
		Application.Quit();
	}

	IEnumerator Shake() {
		float elapsed = 0.0f;
		
		// The shake moves around x,y = 0, so that is where the camera goes back to, even when
		// this shake cut an earlier one short.
		Vector3 originalCamPos = new Vector3(0, 0, Camera.main.transform.position.z);
		
		// A random starting point in the noise gives each shake a different path.
		float randomStart = Random.Range(-1000.0f, 1000.0f);
		
		while (elapsed < duration) {
			
			elapsed += Time.deltaTime;          
			
			float percentComplete = elapsed / duration;         
			// damper stays 1 for the first half and then falls linearly to 0. At 75% complete,
			// 2*0.75-1 = 0.5, so damper is 0.5.
			float damper = 1.0f - Mathf.Clamp(2.0f * percentComplete - 1.0f, 0.0f, 1.0f);
			
			// map noise to [-1, 1]
			float alpha = randomStart + speed * percentComplete;
			float x = Util.Noise.GetNoise(alpha, 0.0f, 0.0f) * 2.0f - 1.0f;
			float y = Util.Noise.GetNoise(0.0f, alpha, 0.0f) * 2.0f - 1.0f;
			
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			// Only x and y move; z keeps the value it had when the shake began.
			Camera.main.transform.position = new Vector3(x, y, originalCamPos.z);
			
			yield return null;
		}
		
		// Puts the camera back at rest once the shake ends.
		Camera.main.transform.position = originalCamPos;
	}
	
	public void PlayShake() {
		// Stopping first restarts the shake rather than running two at once. StopCoroutine with a
		// name only stops coroutines that were started with a name.
		StopCoroutine("Shake");
		StartCoroutine("Shake");
	}
	
	public void GameplayTrue (){
		gameplay = true;
		background1.SetActive(true);
		background2.SetActive(true);
	}
	
	public void GameplayFalse (){
		gameplay = false;
		background1.SetActive(false);
		background2.SetActive(false);
	}
}
