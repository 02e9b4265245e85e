/*
 * Slides the main-menu buttons, logo and link panel in from off-screen when the scene starts, and
 * back out again before the difficulty, options or help/tutorial screen is shown. Start stores
 * each element's resting position, computes an off-screen position for each, and snaps the
 * elements there. Update then eases them in or out, driven by the single `move` counter. `move`
 * rises by 3 per second, so each animation lasts about a third of a second. The public button
 * methods and several static flags let other scripts start or steer these sequences.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationMainMenu : MonoBehaviour {

	private void Start () {
		// Resting positions are stored as Vector2, so z is dropped here and comes back as 0 when
		// they are used as Lerp targets.
		startPosition = startButton.transform.position;
	    logoPosition = logo.transform.position;
	    optionsPosition = optionsButton.transform.position;
	    helpPosition = helpButton.transform.position;
	    exitPosition = exitButton.transform.position;
		linkPosition = linkPanel.transform.position;

		// Start and logo go above the screen, options to the left, help to the right, and exit and
		// link panel below. Screen.width / 2 is integer division, so a width of 1081 gives -540.
		tempStartPosition = new Vector3 (startButton.transform.position.x, Screen.height * 2, 0);
	    tempOptionsPosition = new Vector3 (-Screen.width / 2, optionsButton.transform.position.y, 0);
	    tempHelpPosition = new Vector3 (Screen.width + Screen.width / 2, helpButton.transform.position.y, 0);
		tempLinkPanelPosition = new Vector3 (linkPanel.transform.position.x, -Screen.height / 2, 0);
		tempExitPosition = new Vector3 (exitButton.transform.position.x, -Screen.height / 2, 0);

		startButton.transform.position = tempStartPosition;
		logo.transform.position = tempStartPosition;
		optionsButton.transform.position = tempOptionsPosition;
		helpButton.transform.position = tempHelpPosition;
		exitButton.transform.position = tempExitPosition;
		linkPanel.transform.position = tempLinkPanelPosition;

		AnimateInTrue();

		if (PlayerPrefs.GetString("FirstTimePlay") == PlayerPrefs.GetString("null")) {
			PlayerPrefs.SetString("FirstTimePlay", "true");
		}
	}

	void Update () {
		if (animateIn) {
	      // Each Lerp starts from the current position with t = move, so motion eases out. At move
	      // 0.1 an element covers 10% of the remaining gap. Lerp clamps t, so move >= 1 lands it
	      // exactly on its target.
	      move += 3f * Time.deltaTime;
	      AnimateIn ();
	      Debug.Log ("startAnimateIn");
		  Debug.Log (Time.deltaTime);
		  
		  // The background is picked once, on the frame that move passes 0.3.
		  if (move >= 0.3 && move - 3f * Time.deltaTime < 0.3) {
			  Debug.Log ("endeAnimateIn");
			  GetComponent<RandomBackground>().randomBackground1 ();
			  GetComponent<RandomBackground>().randomBackground2 ();
		  }
	      if (move >= 1) {
	        animateIn = false;
	        move = 0f;
	      }
	    }


	  // Every active branch adds to the same `move` field. Two sequences running together
	  // therefore advance it twice per frame.
	  if (startButtonPressed) {
	      animateIn = false;
	      move += 3f * Time.deltaTime;
	      Debug.Log ("startAnimate");

	      // The buttons only move out once AnimateOutTrue has set animateOut. Until then, this
	      // branch just runs its timed steps.
	      if (animateOut == true) {
	        AnimateOut ();
	      }

	      // From 0.4 onward FlyDown is called on every frame until the sequence ends, not just
	      // once.
	      if (move >= 0.4) {
	        GetComponent<AnimateDifficultyPanel>().FlyDown ();
	      }

	      if (move >= 1) {
	        startButtonPressed = false;
	        move = 0f;
	        animateOut = false;
	      }

	    }

	    if (optionsButtonPressed) {
	      animateIn = false;
	      AnimateOptionsMenu.flyOut = false;
	      move += 3f * Time.deltaTime;
	      Debug.Log ("optionsAnimate");

	      if (animateOut == true) {
	        // This does the same as AnimateOut except that the link panel stays where it is.
	        startButton.transform.position = Vector3.Lerp (startButton.transform.position, tempStartPosition, move);
	        logo.transform.position = Vector3.Lerp (logo.transform.position, tempStartPosition, move);
	        optionsButton.transform.position = Vector3.Lerp (optionsButton.transform.position, tempOptionsPosition, move);
	        helpButton.transform.position = Vector3.Lerp (helpButton.transform.position, tempHelpPosition, move);
	        exitButton.transform.position = Vector3.Lerp (exitButton.transform.position, tempExitPosition, move);
	      }

	      if (move >= 0.4) {
	      	GetComponent<AnimateOptionsMenu>().FlyIn ();
	      }



	      if (move >= 1) {
	        optionsButtonPressed = false;
	        move = 0f;
	        animateOut = false;
	      	}
	    }

	    if (helpButtonPressed) {
	      Debug.Log ("helpAnimate");
	      animateIn = false;
	      // flyOut is cleared on every frame of this sequence.
	      AnimateHelpMenu.flyOut = false;
	      move += 3f * Time.deltaTime;

	      if (animateOut == true) {
	        AnimateOut ();
	        AnimateCanvasBackground.flyUp = true;
	      }

	      // From 0.4, the difficulty, speed and background number are forced to fixed values and
	      // the tutorial object is switched on. This repeats every frame until move reaches 1.
	      if (move >= 0.4) {
	        DifficultyLevelScript.difficultyLevel = 1;
	        DifficultyLevelScript.speed = 1;
	        RandomBackground.randomBackground1Number = 0;
	       tutorial.SetActive (true);
	      }

	      if (move >= 1) {
	        helpButtonPressed = false;
	        tutorialPanelStart.SetActive (true);
	        move = 0f;
	        animateOut = false;
	        AnimateCanvasBackground.flyUp = false;
	        // The help sequence is the only place here that sets this flag to "false".
	        PlayerPrefs.SetString ("FirstTimePlay", "false");
	      }
	    }
	}

	public void StartButton () {
		startButtonPressed = true;
	}

	public void OptionsButton () {
	    optionsButtonPressed = true;
	}

	public void HelpButton () {
	    helpButtonPressed = true;
	}

	public void AnimateInTrue () {
	    animateIn = true;
	}

	public void AnimateOutTrue () {
		animateOut = true;
	}

	private void AnimateOut () {
	      startButton.transform.position = Vector3.Lerp (startButton.transform.position, tempStartPosition, move);
	      logo.transform.position = Vector3.Lerp (logo.transform.position, tempStartPosition, move);
	      optionsButton.transform.position = Vector3.Lerp (optionsButton.transform.position, tempOptionsPosition, move);
	      helpButton.transform.position = Vector3.Lerp (helpButton.transform.position, tempHelpPosition, move);
	      exitButton.transform.position = Vector3.Lerp (exitButton.transform.position, tempExitPosition, move);
	      linkPanel.transform.position = Vector3.Lerp (linkPanel.transform.position, tempLinkPanelPosition, move);
	    }

	    private void AnimateIn () {
	      startButton.transform.position = Vector3.Lerp (startButton.transform.position, startPosition, move);
	      logo.transform.position = Vector3.Lerp (logo.transform.position, logoPosition, move);
	      optionsButton.transform.position = Vector3.Lerp (optionsButton.transform.position, optionsPosition, move);
	      helpButton.transform.position = Vector3.Lerp (helpButton.transform.position, helpPosition, move);
	      exitButton.transform.position = Vector3.Lerp (exitButton.transform.position, exitPosition, move);
	      linkPanel.transform.position = Vector3.Lerp (linkPanel.transform.position, linkPosition, move);

		}

	/// <summary>
	/// Snaps every element back to its off-screen spot at once. After this, AnimateInTrue can slide
	/// them in again from the same starting points used in Start.
	/// </summary>
	public void ResetButtons () {
		startButton.transform.position = tempStartPosition;
		logo.transform.position = tempStartPosition;
		optionsButton.transform.position = tempOptionsPosition;
		helpButton.transform.position = tempHelpPosition;
		exitButton.transform.position = tempExitPosition;
		linkPanel.transform.position = tempLinkPanelPosition;
	}

	 public GameObject startButton;
	 public GameObject optionsButton;
	 /// <summary>
	 /// Static, so other scripts can read or set this without a reference to the menu.
	 /// </summary>
	 public static bool optionsButtonPressed;
	 public GameObject helpButton;
	 public static bool helpButtonPressed;
	 public GameObject exitButton;
	 public GameObject logo;
	 public GameObject linkPanel;

	 public GameObject mainMenuPanel;
	 public GameObject difficultyPanel;
	 public GameObject optionsPanel;
	 public GameObject helpPanel;


	 public static Vector2 startPosition;
	 public static Vector2 logoPosition;
	 public static Vector2 optionsPosition;
	 public static Vector2 helpPosition;
	 public static Vector2 exitPosition;
	 public static Vector2 linkPosition;

	 private Vector3 tempStartPosition;
	 private Vector3 tempOptionsPosition;
	 private Vector3 tempHelpPosition;
	 /// <summary>
	 /// Public and static, unlike the other off-screen positions, so other scripts can read where
	 /// the link panel hides.
	 /// </summary>
	 public static Vector3 tempLinkPanelPosition;
	 private Vector3 tempExitPosition;

	 public static bool animateIn;
	 public static bool animateOut;
	 public static bool startButtonPressed = false;

	 public GameObject mainMenu;

	 /// <summary>
	 /// Shared progress value from 0 to 1 for whichever sequence is running. Each sequence resets
	 /// it to 0 when it finishes.
	 /// </summary>
	 public float move;

	 public GameObject tutorial;
	 public GameObject tutorialPanelStart;
	 public GameObject cubeSpawner;
	 public GameObject skipTutorial;
}
