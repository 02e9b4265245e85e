/*
 * Resolves a tutorial number block landing on another block in one of the four operation lanes by
 * applying that lane's operation to the two numbers and writing the result onto the block that was
 * hit. The lane is chosen by comparing the hit block's x with the LanePositions values exactly, so
 * blocks must sit on those x values. The incoming block marks itself Colided, enables the Scaler
 * on the hit block's parent, requests a particle burst at the midpoint and destroys its own
 * parent. Sound, vibration, score and tutorial panels are driven through static flags that other
 * scripts read.
 */
using UnityEngine;

public class CollisionScriptCubeTutorial : MonoBehaviour {

	/// <summary>
	/// Values parsed from this block's text and the hit block's text; int.Parse throws if either
	/// text is not an integer.
	/// </summary>
	int tempNumber, tempNumberCol;
	/// <summary>
	/// Static sound requests, raised only when the SoundOn/Off preference is "on", for other
	/// scripts to consume.
	/// </summary>
	public static bool plusLanePlay = false, minusLanePlay, multiplyLanePlay, divideLanePlay;

	/// <summary>
	/// Counters that cap each explanation panel at two showings; they are static, so every instance
	/// shares them, and nothing here resets them.
	/// </summary>
	public static int plusMessage=0;
	public static int minusMessage=0;
	public static int multiplyMessage=0;
	public static int divideMessage=0;
	public static int divideMessageError=0;

	void OnTriggerEnter2D(Collider2D col){
		// The first contact with a trigger block sets DestroyCube.controlor to 2 and makes that
		// collider solid; each merge below sets controlor back to 1 and restores the trigger.
		if (col.isTrigger && DestroyCube.controlor != 2 && col.gameObject.name.Contains ("TextNumberTutorial")) {

			Debug.Log (col.gameObject.name + " controlorFirst " + DestroyCube.controlor);
			DestroyCube.controlor = 2;
			Debug.Log ("Before " + col.isTrigger);
			col.isTrigger = false;
			Debug.Log ("After " + col.isTrigger);
		}

		Debug.Log (col.gameObject.name + " controlorSecond " + DestroyCube.controlor);
		if (col.gameObject.tag == "cloneTextTutorial") {
			// Uses exact float equality, so a block off the lane x is not merged. This block
			// appends Colided to its own name before merging, so a block that has already merged
			// is skipped when it is the one hit.
			if (col.transform.position.x == LanePositions.plusLane.x && !col.gameObject.name.Contains("Colided")) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
					plusLanePlay = true;
				}

				if (PlayerPrefs.GetString ("VibrationOn/Off") == "on") {
					Vibration.Vibrate (100);
					Debug.Log ("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				tempNumber = int.Parse (GetComponent<TextMesh> ().text);	
				tempNumberCol = int.Parse (col.GetComponent<TextMesh> ().text);
				// Sums above 999 are refused: 600 + 500 = 1100 opens the over-999 panel, costs one
				// point with a floor of 0, and leaves the larger number, 600, on the hit block.
				if (tempNumber + tempNumberCol <= 999) {

					// The first two plus merges set stopTimeBool to 1 to pause the tutorial and
					// show the plus panel.
					if (plusMessage < 2) {
						TutorialScript.plusLanePanel = true;
						TutorialScript.stopTimeBool = 1;
						plusMessage++;
					}

					ScoreScriptTutorial.score++;
					col.GetComponent<TextMesh> ().text = (tempNumber + tempNumberCol).ToString (); }
				else {
					TutorialScript.over999LanePanel = true;
					TutorialScript.stopTimeBool = 1;

					if (ScoreScriptTutorial.score >=1) {
						ScoreScriptTutorial.score--;
					} else {
						ScoreScriptTutorial.score = 0;
					}
					if (tempNumber > tempNumberCol) {
						col.GetComponent<TextMesh> ().text = tempNumber.ToString ();
					} else {
						col.GetComponent<TextMesh> ().text = tempNumberCol.ToString ();
					}
				}
				ParticleManagerScript.instantiateParticleSystem = true;
				ParticleManagerScript.temp = Vector2.Lerp (transform.position, col.gameObject.transform.position, 0.5f);
				// Restoring the trigger and controlor after the merge lets the hit block accept
				// the next landing.
				col.isTrigger = true;
				DestroyCube.controlor = 1;
				Debug.Log (col.gameObject.name + " controlorPlus " + DestroyCube.controlor);
				Destroy (transform.parent.gameObject);
			}
		}

		if (col.gameObject.tag == "cloneTextTutorial") {
			if (col.transform.position.x == LanePositions.minusLane.x && !col.gameObject.name.Contains("Colided")) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
					minusLanePlay = true;
				}
				if (PlayerPrefs.GetString ("VibrationOn/Off") == "on") {
					Vibration.Vibrate (100);
					Debug.Log ("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				tempNumber = int.Parse (GetComponent<TextMesh> ().text);	
				tempNumberCol = int.Parse (col.GetComponent<TextMesh> ().text);
				// Subtraction always merges: a positive difference is written as is, a negative
				// one loses its sign (3 − 8 writes 5), and zero removes both blocks.
				if (tempNumber - tempNumberCol > 0) {

					if (minusMessage < 2) {
						TutorialScript.minusLanePanel = true;
						TutorialScript.stopTimeBool = 1;
						minusMessage++;
					}

					ScoreScriptTutorial.score++;
					col.isTrigger = true;
					DestroyCube.controlor = 1;
					Debug.Log (col.gameObject.name + " controlorMinus " + DestroyCube.controlor);
					Destroy (transform.parent.gameObject);
					col.GetComponent<TextMesh> ().text = (tempNumber - tempNumberCol).ToString ();
				}
				if (tempNumber - tempNumberCol < 0) {
					
					if (minusMessage < 2) {
						TutorialScript.minusLanePanel = true;
						TutorialScript.stopTimeBool = 1;
						minusMessage++;
					}
					ScoreScriptTutorial.score++;
					col.isTrigger = true;
					DestroyCube.controlor = 1;
					Debug.Log (col.gameObject.name + " controlorMinus " + DestroyCube.controlor);
					Destroy (transform.parent.gameObject);
					col.GetComponent<TextMesh> ().text = (tempNumber - tempNumberCol).ToString ().Replace ("-", string.Empty);
				}
				if (tempNumber - tempNumberCol == 0) {
					
					if (minusMessage < 2) {
						TutorialScript.minusLanePanel = true;
						TutorialScript.stopTimeBool = 1;
						minusMessage++;
					}
					// Adding a point and then taking one away leaves any non-negative score
					// unchanged, so a zero difference earns nothing; both parents are destroyed
					// instead of writing 0.
					ScoreScriptTutorial.score++;

					if (ScoreScriptTutorial.score >= 1) {
						ScoreScriptTutorial.score--;
					} else {
						ScoreScriptTutorial.score = 0;
					}
					Destroy (transform.parent.gameObject);
					Destroy (col.transform.parent.gameObject);
				}

				// The burst is requested for all three subtraction outcomes, at the midpoint of
				// the two blocks.
				ParticleManagerScript.instantiateParticleSystem = true;
				ParticleManagerScript.temp = Vector2.Lerp (transform.position, col.gameObject.transform.position, 0.5f);
			}
		}

		if (col.gameObject.tag == "cloneTextTutorial") {
			if (col.transform.position.x == LanePositions.multiplyLane.x && !col.gameObject.name.Contains("Colided")) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
					multiplyLanePlay = true;
				}
				if (PlayerPrefs.GetString ("VibrationOn/Off") == "on") {
					Vibration.Vibrate (100);
					Debug.Log ("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				tempNumber = int.Parse (GetComponent<TextMesh> ().text);	
				tempNumberCol = int.Parse (col.GetComponent<TextMesh> ().text);
				// Products above 999 are refused like sums: 40 × 30 = 1200 costs five points with
				// a floor of 0 and keeps 40 on the hit block; a valid product earns five.
				if (tempNumberCol * tempNumber <= 999) {

					if (multiplyMessage < 2) {
						TutorialScript.multiplyLanePanel = true;
						TutorialScript.stopTimeBool = 1;
						multiplyMessage++;
					}

					ScoreScriptTutorial.score += 5;
					col.GetComponent<TextMesh> ().text = (tempNumberCol * tempNumber).ToString ();}
				else {
					TutorialScript.over999LanePanel = true;
					TutorialScript.stopTimeBool = 1;

					if (ScoreScriptTutorial.score >= 5) {
						ScoreScriptTutorial.score -= 5;
					} else {
						ScoreScriptTutorial.score = 0;
					}
					if (tempNumber > tempNumberCol) {
						col.GetComponent<TextMesh> ().text = tempNumber.ToString ();
					} else {
						col.GetComponent<TextMesh> ().text = tempNumberCol.ToString ();
					}
				}
				ParticleManagerScript.instantiateParticleSystem = true;
				ParticleManagerScript.temp = Vector2.Lerp (transform.position, col.gameObject.transform.position, 0.5f);
				col.isTrigger = true;
				DestroyCube.controlor = 1;
				Debug.Log (col.gameObject.name + " controlorMultiply " + DestroyCube.controlor);
				Destroy (transform.parent.gameObject);
			}
		}
		if (col.gameObject.tag == "cloneTextTutorial") {
			if (col.transform.position.x == LanePositions.divideLane.x && !col.gameObject.name.Contains("Colided")) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
					divideLanePlay = true;
				}
				if (PlayerPrefs.GetString ("VibrationOn/Off") == "on") {
					Vibration.Vibrate (100);
					Debug.Log ("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";	
				tempNumber = int.Parse (GetComponent<TextMesh> ().text);	
				tempNumberCol = int.Parse (col.GetComponent<TextMesh> ().text);
				// The larger number is divided by the smaller, so the order on the lane does not
				// matter: 4 onto 12 and 12 onto 4 both give 3 for ten points. An uneven pair such
				// as 12 and 5 costs ten points with a floor of 0, and the hit block shows the
				// larger number, 12.
				if (tempNumber < tempNumberCol) {
					
					if (tempNumberCol % tempNumber == 0) {
						
						// These divide counters are separate from the static counters of the same
						// name in CollisionScriptDivideTutorial.
						if (divideMessage < 2) {
							TutorialScript.divideLanePanel = true;
							TutorialScript.stopTimeBool = 1;
							divideMessage++;
						}

						ScoreScriptTutorial.score += 10;
						col.GetComponent<TextMesh> ().text = (tempNumberCol / tempNumber).ToString ();
					} else {
						
						if (divideMessageError < 2) {
							TutorialScript.divideLaneErrorPanel = true;
							TutorialScript.stopTimeBool = 1;
							divideMessageError++;
						}

						if (ScoreScriptTutorial.score >= 10) {
							ScoreScriptTutorial.score -= 10;
						} else {
							ScoreScriptTutorial.score = 0;
						}
						col.GetComponent<TextMesh> ().text = tempNumberCol.ToString ();
					}
				} else {
					if (tempNumber % tempNumberCol == 0) {
						 
						if (divideMessage < 2) {
							TutorialScript.divideLanePanel = true;
							TutorialScript.stopTimeBool = 1;
							divideMessage++;
						}

						ScoreScriptTutorial.score += 10;
						col.GetComponent<TextMesh> ().text = (tempNumber / tempNumberCol).ToString ();
					} else {
						
						if (divideMessageError < 2) {
							TutorialScript.divideLaneErrorPanel = true;
							TutorialScript.stopTimeBool = 1;
							divideMessageError++;
						}

						if (ScoreScriptTutorial.score >= 10) {
							ScoreScriptTutorial.score -= 10;
						} else {
							ScoreScriptTutorial.score = 0;
						}
						col.GetComponent<TextMesh> ().text = tempNumber.ToString ();
					}
				}

				ParticleManagerScript.instantiateParticleSystem = true;
				ParticleManagerScript.temp = Vector2.Lerp (transform.position, col.gameObject.transform.position, 0.5f);
				col.isTrigger = true;
				DestroyCube.controlor = 1;
				Debug.Log (col.gameObject.name + " controlorDivide " + DestroyCube.controlor);
				Destroy (transform.parent.gameObject);
			}
		}

		// A block tagged cloneTextTutorialClicked that reaches an object tagged offScreen is
		// removed with its parent and changes no score.
		if (col.gameObject.tag == "offScreen" && gameObject.tag == "cloneTextTutorialClicked") {
			Destroy (transform.parent.gameObject);
		}
	}
}
