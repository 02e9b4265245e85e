/*
 * Drives the divide lane's current-number block in the tutorial: it holds the divide lane x, turns
 * into a bin when touched, and divides its number by blocks that land on it. Touching it switches
 * bin mode for this lane and clears the plus, minus and multiply bin flags. A landing either
 * divides the number, costs points, is discarded into the bin, or opens the help panel. Every case
 * except the help panel starts a shrink-and-regrow bounce that Update plays frame by frame.
 */
using UnityEngine;

public class CollisionScriptDivideTutorial : MonoBehaviour {

	public GameObject curentNumberText, targetNumberText;
	public GameObject difficultyPanelHelp, divideSympolPanel, divideSympolPanelError, tutorialPanel;
	Vector3 tempPosition;
	public Sprite trashCan, white;
	RaycastHit2D hit;
	public GameObject recycleSound;
	public bool collided = false;
	/// <summary>
	/// Bounce phase: 0 while shrinking, 1 while growing back.
	/// </summary>
	int n = 0;
	public static int divideMessage=0;
	public static int divideMessageError=0;
	/// <summary>
	/// When set, the bounce leaves the number text at its size; error and bin hits set it.
	/// </summary>
	bool animateTrashCan = false;

	/// <summary>
	/// Static, so the other lane scripts can clear it when they become the bin.
	/// </summary>
	public static bool divideTrashCan = false;

	void Update(){

		// x is set to the lane on every frame and y is kept; z comes from tempPosition, which is
		// never assigned, so it is 0.
		tempPosition.x = LanePositions.divideLane.x;
		tempPosition.y = transform.position.y;
		transform.position = tempPosition;

		// Reads only the first touch and ignores touches while the tutorial panel is open.
		if (Input.touchCount > 0 && !tutorialPanel.activeInHierarchy) {

			Touch touch = Input.touches [0];
			switch (touch.phase) {
			case TouchPhase.Began:
				{
					// Construct a ray from the current touch coordinates
					hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position), Vector2.zero);
					if (hit.collider != null) {
						if (hit.collider.gameObject == gameObject) {
							if (!divideTrashCan) {

								divideTrashCan = true;
								CollisionScriptPlusTutorial.plusTrashCan = false;
								CollisionScriptMinusTutorial.minusTrashCan = false;
								CollisionScriptMultiplyTutorial.multiplyTrashCan = false;

							} else {
								divideTrashCan = false;
							}
						}
					}
					break;
				}
			default:
				break;
			}
		}

		if (!divideTrashCan && !CollisionScriptPlusTutorial.plusTrashCan || !CollisionScriptMinusTutorial.minusTrashCan || !CollisionScriptMultiplyTutorial.multiplyTrashCan) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = white;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.tag = "Untagged";
		}

		// Bin mode swaps the sprite, hides the first child and changes the tag to trashCan, which
		// OnTriggerEnter2D checks to choose its branch.
		if (divideTrashCan) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = trashCan;
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			gameObject.tag = "trashCan";
		}

		if (collided) {
			// At 0.04 per frame the block shrinks from 0.6 to 0.2 in about ten frames and regrows
			// in about ten more; the steps are per frame, so their speed depends on frame rate.
			if (n == 0) {
				transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);

				if (!animateTrashCan) {
					curentNumberText.transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);

				}
				if (transform.localScale.x <= 0.2f)
					n++;
			}
			if (n == 1) {
				transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);
				if (!animateTrashCan) {
					curentNumberText.transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);

				}

				// Snapping both scales to exactly 0.6 removes the overshoot of the last step
				// before the bounce is re-armed.
				if (transform.localScale.x >= 0.6f) {
					transform.localScale = new Vector3 (0.6f, 0.6f, 1);
					curentNumberText.transform.localScale = new Vector3 (0.6f, 0.6f, 1);


					collided = false;
					animateTrashCan = false;
					n--;
				}
			}
		}


	}

	void OnTriggerEnter2D(Collider2D col){
		// A landed block is divided in only when this lane is not the bin. If it divides evenly
		// and the result would equal the target, the help panel is shown and nothing is merged.
		if (col.gameObject.name != "Multiply" && col.gameObject.name.Contains ("TextNumberTutorial") && gameObject.tag != "trashCan") {
			int colliderTextNumber = int.Parse (col.GetComponent<TextMesh> ().text);
			int currentTextNumber = int.Parse (curentNumberText.GetComponent<TextMesh> ().text);

			// With target 3 and current 24: a block of 4 gives 6, so it is merged for ten points;
			// a block of 5 leaves a remainder and costs ten; a block of 8 gives 3 and opens the
			// help panel.
			if (currentTextNumber % colliderTextNumber != 0 || currentTextNumber / colliderTextNumber != int.Parse (targetNumberText.GetComponent<TextMesh> ().text)) {
				if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
					GetComponent<AudioSource> ().Play ();
				}

				if (currentTextNumber % colliderTextNumber == 0) {
					collided = true;
					if (divideMessage < 2) {
						divideSympolPanel.SetActive (true);
						tutorialPanel.SetActive (true);
						AnimateTutorialTrashCan.speedUpOn = false;
						TutorialScript.stopTimeBool = 1;
						divideMessage++;
					}

					// Dividing by 1 leaves the number unchanged, so it earns no points.
					if (currentTextNumber / colliderTextNumber != currentTextNumber) {
						ScoreScriptTutorial.score += 10;
					}
					currentTextNumber /= colliderTextNumber;
					curentNumberText.GetComponent<TextMesh> ().text = currentTextNumber.ToString ();
					Destroy (col.gameObject.transform.parent.gameObject);
				} else {
					collided = true;
					animateTrashCan = true;
					if (divideMessageError < 2) {
						divideSympolPanelError.SetActive (true);
						tutorialPanel.SetActive (true);
						AnimateTutorialTrashCan.speedUpOn = false;
						TutorialScript.stopTimeBool = 1;
						divideMessageError++;
					}

					if (ScoreScriptTutorial.score >= 10) {
						ScoreScriptTutorial.score -= 10;
					} else {
						ScoreScriptTutorial.score = 0;
					}
					Destroy (col.gameObject.transform.parent.gameObject);
				}
			} else {
				difficultyPanelHelp.SetActive (true);
				tutorialPanel.SetActive (true);
				divideSympolPanel.SetActive (false);
				divideSympolPanelError.SetActive (false);
				AnimateTutorialTrashCan.speedUpOn = false;
				TutorialScript.stopTimeBool = 1;
			}

		}

		// The first branch needs a tag other than trashCan, so each landing reaches only one
		// branch. A bin hit matches any name containing TextNumber, costs ten points with a floor
		// of 0, and bounces without changing the number.
		if (gameObject.tag == "trashCan" && col.gameObject.name.Contains("TextNumber")) {
			if (ScoreScriptTutorial.score >= 10) {
				ScoreScriptTutorial.score -= 10;
			} else {
				ScoreScriptTutorial.score = 0;
			}
			collided = true;
			animateTrashCan = true;
			if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
				recycleSound.GetComponent<AudioSource> ().Play ();
			}
			Destroy (col.gameObject.transform.parent.gameObject);
		}
	}
}
