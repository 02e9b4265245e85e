/*
 * Drives the plus lane's block: it stays on the plus lane's x, and a tap toggles plusTrashCan. A
 * falling number that touches it is added to curentNumberText, earning or losing 5 points
 * depending on DifficultyLevelScript.difficultyLevel. Each hit starts a shrink-and-grow pulse
 * played in Update. As trash can, it bins numbers at a cost of 5 points.
 */
using UnityEngine;

public class CollisionScriptPlus : MonoBehaviour {

	public GameObject background;
	public Color[] plusColor;
	public GameObject curentNumberText;
	Vector3 tempPosition;
    public Sprite trashCan;
    public Sprite white;
    RaycastHit2D hit;

	public GameObject recycleSound;
    public bool collided = false;

	private int n;
	private bool animateTrashCan = false;

	public static bool plusTrashCan = false;

	void Update () { //used for creating the trash can
		
		transform.position = new Vector2 (LanePositions.plusLane.x, transform.position.y);

        if (Input.touchCount > 0) {
            Touch touch = Input.touches [0];

            switch (touch.phase) {
				case TouchPhase.Began:

				// The ray has zero length, so it only finds the collider under the touched point.
				hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position), Vector2.zero);

				if (hit.collider != null && hit.collider.gameObject == gameObject) {
					// Taking the trash-can role clears the minus, multiply and divide flags.
					// Tapping again while selected gives the role up.
					if (plusTrashCan == false) {
						plusTrashCan = true;
						CollisionScriptMinus.minusTrashCan = false;
						CollisionScriptMultiply.multiplyTrashCan = false;
						CollisionScriptDivide.divideTrashCan = false;
					} else {
						plusTrashCan = false;
					}
				}

                break;}
		}

		if ((plusTrashCan == false && CollisionScriptMinus.minusTrashCan == false) || CollisionScriptMultiply.multiplyTrashCan == false || CollisionScriptDivide.divideTrashCan == false) {
			this.GetComponent<SpriteRenderer> ().sprite = white;
			this.transform.GetChild (0).gameObject.SetActive (true);
			this.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = plusColor [RandomBackground.randomColour];

			gameObject.tag = "Untagged";

		}

		// This block runs after the white-sprite reset above, so the trash-can sprite and tag win
		// whenever plusTrashCan is true.
		if (plusTrashCan == true) {
            this.GetComponent<SpriteRenderer> ().sprite = trashCan;
			this.transform.GetChild (0).gameObject.SetActive (false);

            gameObject.tag = "trashCan";
		}

        // Pulse: the scale drops 0.04 per frame to 0.2, then grows back to 0.6 and is snapped
        // there. The number text follows only when animateTrashCan is false.
        if (collided == true) {
			if (n == 0) {
				transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);
                if (animateTrashCan == false) {
                		curentNumberText.transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);
				}
				if (transform.localScale.x <= 0.2f) {
					n++;
				}
			}
			if (n == 1) {
				transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);
				if (animateTrashCan == false) {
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

    void OnTriggerEnter2D(Collider2D col) {

		// Logs every contact, including the ones the checks below ignore.
		Debug.Log ( col.gameObject.name + " and triger is " + col.isTrigger); 
        // The tag test makes this branch and the trash-can branch exclusive for a single contact.
        if (col.gameObject.name != "Minus" && col.gameObject.name.Contains("TextNumber") && gameObject.tag != "trashCan") {
            collided = true;
			if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
				GetComponent<AudioSource> ().Play ();
			}

            int colliderTextNumber = int.Parse(col.GetComponent<TextMesh>().text);
			int currentTextNumber = int.Parse (curentNumberText.GetComponent<TextMesh> ().text);

			if (DifficultyLevelScript.difficultyLevel == 1) {
				// The sum ceilings are 99, 999 and 9999 for levels 1 to 3. Example at level 1: 60
				// plus 45 is 105, which costs 5 points, floored at 0. 20 plus 30 is 50, which
				// gains 5.
				if (currentTextNumber + colliderTextNumber >= 99) {
					if (ScoreScript.score >= 5) {
						ScoreScript.score -= 5;
					} else {
						ScoreScript.score = 0;
					}
				}else{
					ScoreScript.score += 5;
				}
			}
			if (DifficultyLevelScript.difficultyLevel == 2) {
				if (currentTextNumber + colliderTextNumber >= 999) {
					if (ScoreScript.score >= 5) {
						ScoreScript.score -= 5;
					} else {
						ScoreScript.score = 0;
					}
				}else{
					ScoreScript.score += 5;
				}
			}
			if (DifficultyLevelScript.difficultyLevel == 3) {
				if (currentTextNumber + colliderTextNumber >= 9999) {
					if (ScoreScript.score >= 5) {
						ScoreScript.score -= 5;
					} else {
						ScoreScript.score = 0;
					}
				}else{
					ScoreScript.score += 5;
				}
			}
			// The sum is shown even past the ceiling; only the score reacts to it.
			currentTextNumber = currentTextNumber + colliderTextNumber;

            curentNumberText.GetComponent<TextMesh>().text = currentTextNumber.ToString();

			// Destroying the parent removes the whole falling block.
			Destroy(col.gameObject.transform.parent.gameObject);
        }
        if (gameObject.tag == "trashCan" && col.gameObject.name.Contains("TextNumber")) {
			if (ScoreScript.score >= 5) {
				ScoreScript.score -= 5;
			} else {
				ScoreScript.score = 0;
			}
            collided = true;
            animateTrashCan = true;
			if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
				recycleSound.GetComponent<AudioSource> ().Play ();
			}
            Destroy(col.gameObject.transform.parent.gameObject);
        }
    }
}
