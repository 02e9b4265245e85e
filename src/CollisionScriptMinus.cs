/*
 * Drives the minus lane's block: it stays on the minus lane's x, and a tap toggles it into a trash
 * can. A falling number that touches it is subtracted from curentNumberText, changes
 * ScoreScript.score and is destroyed. The static minusTrashCan flag is shared with the other lane
 * scripts, which clear it when they take the trash-can role. Each hit starts a shrink-and-grow
 * pulse that Update plays.
 */
using UnityEngine;

public class CollisionScriptMinus : MonoBehaviour {

	public GameObject background;
	public Color[] minusColour;
	public GameObject curentNumberText;
	Vector3 tempPosition;
	public Sprite trashCan;
	public Sprite white;
	RaycastHit2D hit;

	public GameObject recycleSound;
    public bool collided = false;

	private int n;
	private bool animateTrashCan = false;

	public static bool minusTrashCan = false;

	void Update () { //used for creating the trash can
		transform.position = new Vector2 (LanePositions.minusLane.x, transform.position.y);

		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			switch (touch.phase) {
			case TouchPhase.Began:
				// A zero-length ray from the touched world point returns only the collider under
				// the finger.
				hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position), Vector2.zero);

				if (hit.collider != null && hit.collider.gameObject == gameObject) {
					// The first tap makes this lane the trash can and clears the other three
					// flags; a second tap on it turns the role off again.
					if (minusTrashCan == false) {
						minusTrashCan = true;
						CollisionScriptPlus.plusTrashCan = false;
						CollisionScriptMultiply.multiplyTrashCan = false;
						CollisionScriptDivide.divideTrashCan = false;
					} else {
						minusTrashCan = false; //this is called for the second touch on the same obejct 
					}

				}
				break;}
		
		}

		// The trash-can block below runs after this reset, so when minusTrashCan is true it
		// overrides the white sprite and tag in the same frame.
		if ((minusTrashCan == false && CollisionScriptPlus.plusTrashCan == false) || CollisionScriptMultiply.multiplyTrashCan == false || CollisionScriptDivide.divideTrashCan == false) {
			this.GetComponent<SpriteRenderer> ().sprite = white;
			this.transform.GetChild (0).gameObject.SetActive (true);
			this.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = minusColour [RandomBackground.randomColour];

			gameObject.tag = "Untagged";
		}

		if (minusTrashCan == true) { //animates a trash can and changes objects properties
			this.GetComponent<SpriteRenderer> ().sprite = trashCan;
			this.transform.GetChild (0).gameObject.SetActive (false);

			gameObject.tag = "trashCan";
		}

		// Pulse: n is 0 while the scale shrinks by 0.04 per frame and 1 while it grows. From 0.6
		// it takes about ten frames to reach 0.2. The number text pulses only on arithmetic hits.
		if (collided == true) {
			if (n == 0) {
				transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z);
				if (animateTrashCan == false) {
					curentNumberText.transform.localScale -= new Vector3 (0.04f, 0.04f, transform.localScale.z); 
				}
				if (transform.localScale.x <= 0.2f) {  //prevents object from getting smaller
					n++;
				}
			}
			if (n == 1) {
				transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);
				if (animateTrashCan == false) {
					curentNumberText.transform.localScale += new Vector3 (0.04f, 0.04f, transform.localScale.z);
				}

				if (transform.localScale.x >= 0.6f) { //prevents object from getting larger
					transform.localScale = new Vector3 (0.6f, 0.6f, 1f);
					curentNumberText.transform.localScale = new Vector3 (0.6f, 0.6f, 1f);
					collided = false;
					animateTrashCan = false;
					n--;
				}
			}
		}
	}

    void OnTriggerEnter2D(Collider2D col) { //all 4 scrips have same main function, collodes with other numbers to updata the value
											//they affect and then destroys the numeber with the modified value
		if (col.gameObject.name != "Plus" && col.gameObject.name != "Multiply" && col.gameObject.name.Contains("TextNumber") && gameObject.tag != "trashCan") {
			collided = true;
			if (PlayerPrefs.GetString ("SoundOn/Off") == "on") {
				GetComponent<AudioSource> ().Play ();
			}

			int colliderTextNumber = int.Parse (col.GetComponent<TextMesh> ().text);
			int currentTextNumber = int.Parse (curentNumberText.GetComponent<TextMesh> ().text);
			// Example: 7 minus 3 gives 4 and adds 5 points. 3 minus 7 takes 5 points, floored at
			// 0, and the block still shows -4.
			if (currentTextNumber - colliderTextNumber <= 0) { //loses points when the result would not be positive
				if (ScoreScript.score >= 5) {
					ScoreScript.score -= 5;
				} else {
					ScoreScript.score = 0;
				}
			}else{
				ScoreScript.score += 5;
			}
			currentTextNumber = currentTextNumber - colliderTextNumber;

			curentNumberText.GetComponent<TextMesh> ().text = currentTextNumber.ToString ();
			// The collider sits on a child of the falling block, so destroying its parent removes
			// the whole block.
			Destroy (col.gameObject.transform.parent.gameObject);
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
