/*
 * Resolves a number block touching another number block in the plus, minus, multiply or divide
 * lane. The lane the other block sits in, matched by exact x position, picks the operation. The
 * result is written into the other block's TextMesh, the score rises or falls, and static flags
 * ask for camera shake, a lane sound and a particle burst, while this block's parent is destroyed.
 * DestroyCube.controlor is set to 2 on first contact and back to 1 once a merge finishes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CollisionScriptCube : MonoBehaviour {
	
	/// <summary>
	/// Operands parsed from this block's text and from the touched block's text, overwritten on
	/// every collision.
	/// </summary>
	private int tempNumber, tempNumberCol;

	/// <summary>
	/// Per-lane sound requests, set true only when the SoundOn/Off preference is "on"; this class
	/// never sets them back to false.
	/// </summary>
	public static bool plusLanePlay = false;
	public static bool minusLanePlay;
	public static bool multiplyLanePlay;
	public static bool divideLanePlay;

	private void OnTriggerEnter2D(Collider2D col)
	{
		// First contact with a trigger collider named TextNumber while controlor is not 2 sets
		// controlor to 2 and makes that collider solid; the merge branches below turn it back into
		// a trigger and set controlor to 1.
		if (col.isTrigger && DestroyCube.controlor != 2 &&  (col.gameObject.name.Contains("TextNumber")))
		{
			Debug.Log(col.gameObject.name + " controlorFirst " + DestroyCube.controlor);	
			DestroyCube.controlor = 2;
			Debug.Log("Before " + col.isTrigger);
			col.isTrigger = false;
			Debug.Log("After " + col.isTrigger);

		}
		Debug.Log(col.gameObject.name + " controlorSecond " + DestroyCube.controlor);

		if (col.gameObject.tag == "cloneText") {
			// The lane test is an exact float comparison of the other block's x with the lane's x.
			// A block that has already added "Colided" to its own name in its own handler is
			// skipped.
			if (col.transform.position.x == LanePositions.plusLane.x && !(col.gameObject.name.Contains("Colided"))) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
					plusLanePlay = true;
				}
				if (PlayerPrefs.GetString("VibrationOn/Off") == "on") {
					Vibration.Vibrate(100);
					Debug.Log("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				// Int32.Parse throws FormatException if either text is not a whole number.
				tempNumber = (Int32.Parse (gameObject.GetComponent<TextMesh> ().text));
				tempNumberCol = (Int32.Parse (col.GetComponent<TextMesh> ().text));
				// Results stay within three digits: 400 + 500 writes 900 and adds 1 point; 600 +
				// 500 costs 1 point, clamped at 0, and the other block keeps the larger operand,
				// 600.
				if (tempNumber + tempNumberCol <= 999) {
					ScoreScript.score++;
					col.GetComponent<TextMesh> ().text = (tempNumber + tempNumberCol).ToString ();	
				} else {
					if (ScoreScript.score >= 1) {
						ScoreScript.score--;
					} else {
						ScoreScript.score = 0; 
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
				Debug.Log(col.gameObject.name + " controlorPlus " + DestroyCube.controlor);	
				// Only this block's parent is removed; the other block survives and carries the
				// result.
				Destroy (transform.parent.gameObject);
			} 
		}

		if (col.gameObject.tag == "cloneText") {
			if (col.transform.position.x == LanePositions.minusLane.x && !(col.gameObject.name.Contains("Colided"))) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString("SoundOn/Off") == "on") {
					minusLanePlay = true;
				}
				if (PlayerPrefs.GetString("VibrationOn/Off") == "on") {
					Vibration.Vibrate(100);
					Debug.Log("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				tempNumber = (Int32.Parse (gameObject.GetComponent<TextMesh> ().text));
				tempNumberCol = (Int32.Parse (col.GetComponent<TextMesh> ().text));
				// The difference is written without a sign: 7 - 3 and 3 - 7 both write 4, the
				// negative case by stripping the minus sign from the text.
				if (tempNumber - tempNumberCol > 0) {
					col.isTrigger = true;
					DestroyCube.controlor = 1;
					Debug.Log(col.gameObject.name + " controlorMinus " + DestroyCube.controlor);	
					Destroy (transform.parent.gameObject);
					ScoreScript.score ++;
					col.GetComponent<TextMesh> ().text = (tempNumber - tempNumberCol).ToString ();	
				} 
				if (tempNumber - tempNumberCol < 0) {
					col.isTrigger = true;
					DestroyCube.controlor = 1;
					Debug.Log(col.gameObject.name + " controlorMinus " + DestroyCube.controlor);	
					Destroy (transform.parent.gameObject);
					ScoreScript.score ++;
					col.GetComponent<TextMesh> ().text = (tempNumber - tempNumberCol).ToString ().Replace ("-", string.Empty);	
				} 
				// Equal numbers cancel: both parents are destroyed and a point is lost, clamped at
				// 0; controlor and the other collider's trigger flag are left unchanged.
				if (tempNumber - tempNumberCol ==0) {
					if (ScoreScript.score >= 1) {
						ScoreScript.score--;
					} else {
						ScoreScript.score = 0; 
					}
					Destroy (transform.parent.gameObject);
					Destroy (col.transform.parent.gameObject);
				}
				ParticleManagerScript.instantiateParticleSystem = true;
				ParticleManagerScript.temp = Vector2.Lerp (transform.position, col.gameObject.transform.position, 0.5f);
			}
		}

		if (col.gameObject.tag == "cloneText") {
			if (col.transform.position.x == LanePositions.multiplyLane.x && !(col.gameObject.name.Contains("Colided"))) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString("SoundOn/Off") == "on") {
					multiplyLanePlay = true;
				}
				if (PlayerPrefs.GetString("VibrationOn/Off") == "on") {
					Vibration.Vibrate(100);
					Debug.Log("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				tempNumber = (Int32.Parse (gameObject.GetComponent<TextMesh> ().text));
				tempNumberCol = (Int32.Parse (col.GetComponent<TextMesh> ().text));
				// A product equal to the other number (operand 1, or the other number 0) is
				// written but scores nothing; 20 × 60 = 1200 exceeds 999, costs 5 points clamped
				// at 0 and leaves 60.
				if (tempNumberCol * tempNumber <= 999) {
					if (tempNumberCol * tempNumber != tempNumberCol) {
						ScoreScript.score += 5;
					}
					col.GetComponent<TextMesh> ().text = (tempNumberCol * tempNumber).ToString ();	
				} else {
					if (ScoreScript.score >= 5) {
						ScoreScript.score -= 5;
					} else {
						ScoreScript.score = 0; 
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
				Debug.Log(col.gameObject.name + " controlorMultiply " + DestroyCube.controlor);	
				Destroy (transform.parent.gameObject);
			}
		}

		if (col.gameObject.tag == "cloneText") {
			if (col.transform.position.x == LanePositions.divideLane.x && !(col.gameObject.name.Contains("Colided"))) {
				RestartGame.shakeCamera = true;
				col.gameObject.transform.parent.GetComponent<Scaler> ().enabled = true;
				if (PlayerPrefs.GetString("SoundOn/Off") == "on") {
					divideLanePlay = true;
				}
				if (PlayerPrefs.GetString("VibrationOn/Off") == "on") {
					Vibration.Vibrate(100);
					Debug.Log("Vibrate");
				}
				gameObject.name = gameObject.name + " Colided";
				tempNumber = (Int32.Parse (gameObject.GetComponent<TextMesh> ().text));
				tempNumberCol = (Int32.Parse (col.GetComponent<TextMesh> ().text));
				// The larger number is divided by the smaller: 3 and 12 write 4 for 10 points,
				// while 5 and 12 leave 12 and cost 10, clamped at 0. Dividing by 1 leaves the
				// number unchanged, so it scores nothing.
				if (tempNumber < tempNumberCol) {
					if (tempNumberCol % tempNumber == 0) {
						if (tempNumberCol / tempNumber != tempNumberCol) {
							ScoreScript.score += 10;
						}
						col.GetComponent<TextMesh> ().text = (tempNumberCol / tempNumber).ToString ();	
					} else {
						if (ScoreScript.score >= 10) {
							ScoreScript.score -= 10;
						} else {
							ScoreScript.score = 0; 
						}
						col.GetComponent<TextMesh> ().text = tempNumberCol.ToString ();
					}
				} else {
					if (tempNumber % tempNumberCol == 0) {
						if (tempNumber / tempNumberCol != tempNumber) {
							ScoreScript.score += 10;
						}
						col.GetComponent<TextMesh> ().text = (tempNumber / tempNumberCol).ToString ();	
					} else {
						if (ScoreScript.score >= 10) {
							ScoreScript.score -= 10;
						} else {
							ScoreScript.score = 0; 
						}
						col.GetComponent<TextMesh> ().text = tempNumber.ToString ();
					}
				
				}

				ParticleManagerScript.instantiateParticleSystem = true;
				ParticleManagerScript.temp = Vector2.Lerp (transform.position, col.gameObject.transform.position, 0.5f);
				col.isTrigger = true;
				DestroyCube.controlor = 1;
				Debug.Log(col.gameObject.name + " controlorDivide " + DestroyCube.controlor);	
				Destroy (transform.parent.gameObject);
			}
		}

		// A clicked block that reaches the offScreen trigger is removed without any merge.
		if (col.gameObject.tag == "offScreen" && gameObject.tag == "cloneTextClicked") {
			Destroy (transform.parent.gameObject);
		}
	}
}
