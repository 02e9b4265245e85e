/*
 * Drives the multiply lane's block: it stays on the multiply lane's x, and a tap toggles
 * multiplyTrashCan. A falling number that touches it multiplies curentNumberText, and
 * DifficultyLevelScript.difficultyLevel sets the score change. Each hit starts the same
 * shrink-and-grow pulse. As trash can, it bins numbers at a cost of 10 points.
 */
using UnityEngine;

public class CollisionScriptMultiply : MonoBehaviour {

	public GameObject background;
	public Color[] multiplyColour;
	public GameObject curentNumberText;
	Vector3 tempPosition;
	public Sprite trashCan;
	public Sprite white;
	RaycastHit2D hit;

	public GameObject recycleSound;
    public bool collided = false;

	private int n;
	private bool animateTrashCan = false;

	public static bool multiplyTrashCan = false;

	void Update () { //used for creating the trash can

		transform.position = new Vector2 (LanePositions.multiplyLane.x, transform.position.y);

		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			switch (touch.phase) {
			case TouchPhase.Began:

				hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position), Vector2.zero);

				if (hit.collider != null && hit.collider.gameObject == gameObject) {
					// Selecting this lane clears the plus, minus and divide flags, so tapping
					// another lane moves the trash can there.
					if (multiplyTrashCan == false) {
						multiplyTrashCan = true;
						CollisionScriptPlus.plusTrashCan = false;
						CollisionScriptMinus.minusTrashCan = false;
						CollisionScriptDivide.divideTrashCan = false;
					} else {
						multiplyTrashCan = false;
					}
				}

				break;
			}
		}

		if ((multiplyTrashCan == false && CollisionScriptPlus.plusTrashCan == false) || CollisionScriptMinus.minusTrashCan == false || CollisionScriptDivide.divideTrashCan == false) {
			this.GetComponent<SpriteRenderer> ().sprite = white;
			this.transform.GetChild (0).gameObject.SetActive (true);
			this.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = multiplyColour [RandomBackground.randomColour];

			gameObject.tag = "Untagged";

		}

		if (multiplyTrashCan == true) {
			this.GetComponent<SpriteRenderer> ().sprite = trashCan;
			this.transform.GetChild (0).gameObject.SetActive (false);

			gameObject.tag = "trashCan";
		}

		// n flips to 1 once x reaches 0.2, and the grow step runs in that same frame. Reaching 0.6
		// snaps the scale and ends the pulse.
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
		
		if (col.gameObject.name != "Minus" && col.gameObject.name != "Divide" && col.gameObject.name.Contains("TextNumber") && gameObject.tag != "trashCan") {
            collided = true;
			if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
				GetComponent<AudioSource> ().Play ();
			}

			// int.Parse throws if either text is not a whole number.
			int colliderTextNumber = int.Parse (col.GetComponent<TextMesh> ().text);
			int currentTextNumber = int.Parse (curentNumberText.GetComponent<TextMesh> ().text);
			// The product ceiling rises with difficulty: 99, 999 and 9999 for levels 1 to 3.
			// Example at level 1: 12 times 9 is 108, which loses 10 points, floored at 0. 4 times
			// 5 is 20, which gains 10.
			if (DifficultyLevelScript.difficultyLevel == 1) {
				if (currentTextNumber * colliderTextNumber >= 99) {
					if (ScoreScript.score >= 10) {
						ScoreScript.score -= 10;
					} else {
						ScoreScript.score = 0;
					}
				}else if(currentTextNumber*colliderTextNumber != currentTextNumber){
					ScoreScript.score += 10;
				}

			}
			if (DifficultyLevelScript.difficultyLevel == 2) {
				if (currentTextNumber * colliderTextNumber >= 999) {
					if (ScoreScript.score >= 10) {
						ScoreScript.score -= 10;
					} else {
						ScoreScript.score = 0;
					}
				}else if(currentTextNumber*colliderTextNumber != currentTextNumber){
					ScoreScript.score += 10;
				}

			}
			if (DifficultyLevelScript.difficultyLevel == 3) {
				if (currentTextNumber * colliderTextNumber >= 9999) {
					if (ScoreScript.score >= 10) {
						ScoreScript.score -= 10;
					} else {
						ScoreScript.score = 0;
					}
				}else if(currentTextNumber*colliderTextNumber != currentTextNumber){
					ScoreScript.score += 10;
				}

			}
			// The product is stored even when it passes the ceiling. For a level outside 1 to 3
			// the score is left unchanged.
			currentTextNumber = currentTextNumber * colliderTextNumber;

			curentNumberText.GetComponent<TextMesh> ().text = currentTextNumber.ToString ();

			// Destroying the parent removes the whole falling block, not just its collider child.
			Destroy (col.gameObject.transform.parent.gameObject);
		} 
		// As trash can, each number costs 10 points and leaves the shown value alone.
		if (gameObject.tag == "trashCan" && col.gameObject.name.Contains("TextNumber")) {
            if (ScoreScript.score >= 10) {
				ScoreScript.score -= 10;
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
