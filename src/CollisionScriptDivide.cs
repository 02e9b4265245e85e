/*
 * Drives the divide lane's block, which is pinned to that lane's x every frame. Tapping it toggles
 * trash-can mode and turns off the other three lanes' trash modes, and its sprite, child and tag
 * follow that mode. A number block that hits it either divides its displayed number when the
 * division is exact, or is discarded with a score penalty. Both outcomes start a shrink-and-grow
 * pulse that Update runs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CollisionScriptDivide : MonoBehaviour {

	public GameObject background;

	public static bool divideTrashCan = false;
	public Color[] divideColor;
	public GameObject curentNumberText;
	Vector3 tempPosition;

	public Sprite trashCan;
	public Sprite white;

	RaycastHit2D hit;

	public GameObject recycleSound;

	public bool collided;
	/// <summary>
	/// Pulse phase: 0 while shrinking, 1 while growing.
	/// </summary>
	int n;

	/// <summary>
	/// Set when a block is discarded, so the pulse leaves the number text at its size.
	/// </summary>
	bool animateTrashCan;
					
	// Update is called once per frame
	void Update () {

		transform.position = new Vector2 (LanePositions.divideLane.x, transform.position.y);

		// Only the first touch, and only in its Began phase, is raycast; the zero direction tests
		// just the touched point.
		if (Input.touchCount > 0) {
			Touch myTouch = Input.touches [0];
			switch (myTouch.phase) {
			case TouchPhase.Began:
				hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position), Vector2.zero);
				if (hit.collider != null && hit.collider.gameObject == gameObject) {
					if (!divideTrashCan) {
						divideTrashCan = true;
						CollisionScriptPlus.plusTrashCan = false;
						CollisionScriptMinus.minusTrashCan = false;
						CollisionScriptMultiply.multiplyTrashCan = false;
					} else {
						divideTrashCan = false;
					}	
				} 
				break;
			default:
				break;
			}
		}
	
		if (!divideTrashCan && !CollisionScriptPlus.plusTrashCan || !CollisionScriptMinus.minusTrashCan || !CollisionScriptMultiply.multiplyTrashCan) {
			GetComponent<SpriteRenderer> ().sprite = white;
			transform.GetChild (0).gameObject.SetActive (true);
			transform.GetChild (0).GetComponent<SpriteRenderer> ().color = divideColor [RandomBackground.randomColour];
			gameObject.tag = "Untagged";
		} 

		// Runs after the block above, so trash mode wins whenever divideTrashCan is true.
		if (divideTrashCan) {
			GetComponent<SpriteRenderer> ().sprite = trashCan;
			transform.GetChild (0).gameObject.SetActive (false);
			gameObject.tag = "trashCan";
		}

		// Steps of 0.04 per frame take the x scale from 0.6 down to 0.2 in about ten frames and
		// then back up; the final values are snapped to 0.6 to remove drift.
		if (collided) {
			if (n == 0) {
				transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);
				if (!animateTrashCan) {
					curentNumberText.transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);
				}
				if (transform.localScale.x <= 0.2f) {
					n++;
				}
			} 

			if (n == 1) {
				transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);
				if (!animateTrashCan) {
					curentNumberText.transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);
				}
				if (transform.localScale.x >= 0.6f) {
					transform.localScale = new Vector3 (0.6f, 0.6f, 1f);
					curentNumberText.transform.localScale = new Vector3 (0.6f, 0.6f, 1f);
					collided = false;
					animateTrashCan = false;
					n--;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Blocks named Multiply are ignored, and a lane in trash mode is left to the branch below.
		if (col.gameObject.name!= "Multiply" && (col.gameObject.name.Contains("TextNumber")) && gameObject.tag != "trashCan") {
			if (PlayerPrefs.GetString("SoundOn/Off") == "on") {
				GetComponent<AudioSource> ().Play ();
			}
			int colliderTextNumber = Int32.Parse (col.GetComponent<TextMesh> ().text);
			int currentTextNumber = Int32.Parse (curentNumberText.GetComponent<TextMesh> ().text);

			if (currentTextNumber % colliderTextNumber == 0) {
				collided = true;

				// Dividing by 1 leaves the number unchanged and scores nothing. For example, 12
				// hit by 4 shows 3 and adds 10, while 12 hit by 5 stays 12, costs 10 clamped at 0,
				// and pulses as trash.
				if (currentTextNumber / colliderTextNumber != currentTextNumber) {
					ScoreScript.score += 10;
				} 
				currentTextNumber /= colliderTextNumber;

				curentNumberText.GetComponent<TextMesh> ().text = currentTextNumber.ToString ();
				Destroy (col.gameObject.transform.parent.gameObject);	
			} else {
				collided = true;
				animateTrashCan = true;
				if (ScoreScript.score >= 10) {
					ScoreScript.score -= 10;
				} else {
					ScoreScript.score = 0; 
				}
				Destroy (col.gameObject.transform.parent.gameObject);
			}
		}
		// The tag only changes in Update, so a single call runs at most one of the two branches.
		if (gameObject.tag == "trashCan" && col.gameObject.name.Contains("TextNumber")) {
			if (ScoreScript.score >= 10) {
				ScoreScript.score -= 10;
			} else {
				ScoreScript.score = 0; 
			}
			collided = true;
			animateTrashCan = true;
			if (PlayerPrefs.GetString("SoundOn/Off") == "on") {
				recycleSound.GetComponent<AudioSource> ().Play ();
			}
			Destroy (col.gameObject.transform.parent.gameObject);
		}
	}
}
