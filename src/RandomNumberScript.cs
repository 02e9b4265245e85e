/*
 * Colours a number tile from its child's text. Start gives the tile a random digit from 1 to 9 and
 * that digit's colour. Each frame, Update re-reads the child TextMesh, stores its last digit in
 * the static curentNumber and sizes the font by text length. The tile turns white with grey text
 * when the digit matches the visible background's colour or is 0.
 */
using UnityEngine;

public class RandomNumberScript : MonoBehaviour {

    public Color[] colours;
	public GameObject textNumber;
	public int randomNumber;
	/// <summary>
	/// Static, so every tile overwrites it in its own Update, and the last tile updated in a frame
	/// holds the value.
	/// </summary>
	public static int curentNumber = 0;

	public static bool destroyNumber;

    public Color white;
    
    void Start () {
        
        randomNumber = Random.Range (1, 10);
        // colours is indexed by digit minus one and needs nine entries; a 7 uses colours[6].
        GetComponent<SpriteRenderer> ().color = colours [randomNumber - 1];
        textNumber.GetComponent<TextMesh>().text = randomNumber.ToString();
    }
    
    void Update () {

		if (transform.GetChild (0).GetComponent<TextMesh>().text.Length > 1) {
			// Only the last character counts: text 123 gives 3. The text must end in a digit for
			// int.Parse.
			curentNumber = int.Parse (transform.GetChild(0).GetComponent<TextMesh>().text.Substring(transform.GetChild(0).GetComponent<TextMesh>().text.Length - 1));
		}	
		else {
			curentNumber = int.Parse (transform.GetChild(0).GetComponent<TextMesh>().text);
		}

		if (transform.GetChild (0).GetComponent<TextMesh>().text.Length == 1){
            GetComponent<SpriteRenderer> ().color = colours [int.Parse(transform.GetChild(0).GetComponent<TextMesh>().text) - 1];
            transform.GetChild (0).GetComponent<TextMesh> ().fontSize = 100;
		}

		if (transform.GetChild (0).GetComponent<TextMesh>().text.Length > 1) {
			transform.GetChild (0).GetComponent<TextMesh> ().fontSize = 100; 
			checkNumber ();
		}
		
		if (transform.GetChild (0).GetComponent<TextMesh>().text.Length > 2) {
			transform.GetChild (0).GetComponent<TextMesh>().fontSize = 70;
        }

		// Digit minus one is compared with the background's colour index. A tile showing 3 matches
		// index 2, so it turns white instead of blending into the background.
		if (curentNumber - 1 == RandomBackground.randomColour) {
			GetComponent<SpriteRenderer> ().color = white;
            transform.GetChild(0).GetComponent<TextMesh>().color = new Color32(85, 85, 85, 255);
        }
		else
		{
			transform.GetChild(0).GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
		}

		// A last digit of 0 gets the white tile and grey text, overriding the colour set above.
		if (curentNumber == 0){
			transform.GetChild(0).GetComponent<TextMesh>().color = new Color32(85, 85, 85, 255);
			GetComponent<SpriteRenderer> ().color = white;
		}
    }

	void checkNumber() {
		if (curentNumber == 1) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 2) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 3) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 4) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 5) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 6) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 7) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 8) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		} else if (curentNumber == 9) {
			GetComponent<SpriteRenderer> ().color = colours [curentNumber - 1];
		}
	}
}
