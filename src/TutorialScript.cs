using UnityEngine;

/// <summary>
/// Controls the tutorial: stops its time while a hint panel is up, opens the hint panels that the
/// merge script asks for, and moves the help screen on a bubble per tap.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public GameObject tutorialPanel;
	public GameObject skipTutorial;

	public GameObject plusSympolPanel;
	public GameObject minusSympolPanel;
	public GameObject multiplySympolPanel;
	public GameObject divideSympolPanel;
	public GameObject divideSympolPanelError;
	public GameObject over999Panel;

	/// <summary>
	/// 1 stops time while the tutorial panel is up, 2 brings normal time back once, 3 is the held
	/// fast-forward that MoveScript runs at 4x and is left alone here.
	/// </summary>
	public static int stopTimeBool;

	public static bool plusLanePanel, minusLanePanel, multiplyLanePanel, divideLanePanel, divideLaneErrorPanel, over999LanePanel;

	/// <summary>
	/// Set when a visit to the tutorial begins; RestartGame clears it when the tutorial is left.
	/// </summary>
	public static bool tutorialStart;

	void Update () {
		if (!tutorialStart) {
			tutorialStart = true;
			ScoreScriptTutorial.score = 0;
		}

		if (plusLanePanel) {
			plusLanePanel = false;
			OpenPanel (plusSympolPanel);
		}
		if (minusLanePanel) {
			minusLanePanel = false;
			OpenPanel (minusSympolPanel);
		}
		if (multiplyLanePanel) {
			multiplyLanePanel = false;
			OpenPanel (multiplySympolPanel);
		}
		if (divideLanePanel) {
			divideLanePanel = false;
			OpenPanel (divideSympolPanel);
		}
		if (divideLaneErrorPanel) {
			divideLaneErrorPanel = false;
			OpenPanel (divideSympolPanelError);
		}
		if (over999LanePanel) {
			over999LanePanel = false;
			OpenPanel (over999Panel);
		}

		if (stopTimeBool == 1) {
			Time.timeScale = 0;
			// Closing the panel is what lets time run again.
			if (!tutorialPanel.activeInHierarchy) {
				stopTimeBool = 2;
			}
		}

		if (stopTimeBool == 2) {
			Time.timeScale = 1;
			stopTimeBool = 0;
		}

		// A tap on the help screen takes the flag of the bubble that is fully shown and starts its
		// pop-out; bubble 3 first swaps its text, and the last tap leaves the tutorial as the skip
		// button does.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began && AnimateHelpMenu.animateHelpMenu) {
			if (AnimateHelpMenu.firstBubbleOnce) {
				AnimateHelpMenu.firstBubbleOnce = false;
				AnimateHelpMenu.firstBublePopOut = true;
			} else if (AnimateHelpMenu.secondBubbleOnce) {
				AnimateHelpMenu.secondBubbleOnce = false;
				AnimateHelpMenu.secondBublePopOut = true;
			} else if (AnimateHelpMenu.thirdBubbleOnce) {
				AnimateHelpMenu.thirdBubbleOnce = false;
				AnimateHelpMenu.textPopOut = true;
			} else if (AnimateHelpMenu.fourthBubleOnce) {
				AnimateHelpMenu.fourthBubleOnce = false;
				AnimateHelpMenu.thirdBublePopOut = true;
			} else if (AnimateHelpMenu.fifthBubleOnce) {
				AnimateHelpMenu.fourthBublePopOut = true;
				skipTutorial.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			}
		}
	}

	void OpenPanel (GameObject panel) {
		panel.SetActive (true);
		tutorialPanel.SetActive (true);
		AnimateTutorialTrashCan.speedUpOn = false;
	}
}
