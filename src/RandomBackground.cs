/*
 * Picks two different colours from backgroundColours for two stacked sprite backgrounds, the
 * second starting fully transparent. It keeps the index of the visible layer in the static
 * randomColour, which the foreground and number tile scripts read. The Bool methods switch which
 * layer Update reports. randomBackground1 and randomBackground2 re-pick one layer's colour while
 * avoiding the other layer's index.
 */
using UnityEngine;

public class RandomBackground : MonoBehaviour {
	public Color[] backgroundColours;
    public static int randomBackground1Number;
    public static int randomBackground2Number;

	public GameObject background;	
	public GameObject background2;

	public float background1Alpha;
	public float background2Alpha;
	
	public static int randomColour; 	

	public bool background1Invisible;
	public bool background2Invisible = true;
	
	public float time = 20f;

	void Start (){
		randomBackgroundColour();
		Input.multiTouchEnabled = false;
	}
	
	void Update () {
		// If both flags are false, the second check wins because it runs last.
		if (background1Invisible == false){
			randomColour = randomBackground1Number;
		}

		if (background2Invisible == false){
			randomColour = randomBackground2Number;
		}

		background1Alpha = background.GetComponent<SpriteRenderer>().color.a;
		background2Alpha = background2.GetComponent<SpriteRenderer>().color.a;
	}

    public void randomBackgroundColour ()
    {
        randomBackground1Number = Random.Range(0, backgroundColours.Length);
        randomBackground2Number = Random.Range(0, backgroundColours.Length);

        // Redraws until the two indices differ, so the array needs at least two colours.
        while (randomBackground1Number == randomBackground2Number)
        {
            randomBackground2Number = Random.Range(0, backgroundColours.Length);
        }

        background.GetComponent<SpriteRenderer>().color = backgroundColours[randomBackground1Number];
        Color colour1 = backgroundColours [randomBackground2Number];
        colour1.a = 0;
        background2.GetComponent<SpriteRenderer>().color = colour1;

		randomColour = randomBackground1Number;	
    }

	public void randomBackground1Bool(){
		background1Invisible = true;
		background2Invisible = false;
	}

	public void randomBackground1(){
		randomBackground1Number = Random.Range (0, backgroundColours.Length);
		while (randomBackground1Number == randomBackground2Number){
			randomBackground1Number = Random.Range(0, backgroundColours.Length);
		}

		// A layer at or below 0.1 alpha counts as hidden. It takes the new colour with alpha 0 and
		// stays invisible; a visible layer takes the array colour as it is.
		if (background.GetComponent<SpriteRenderer>().color.a <= .1) {
			Color colour = backgroundColours [randomBackground1Number];
			colour.a = 0;
			background.GetComponent<SpriteRenderer>().color = colour;
		}
		else{
			background.GetComponent<SpriteRenderer>().color = backgroundColours [randomBackground1Number];
		}
	}

	public void randomBackground2(){
		randomBackground2Number = Random.Range (0, backgroundColours.Length);
		// Avoids the first layer's current index, just as randomBackground1 avoids this one.
		while (randomBackground1Number == randomBackground2Number){
			randomBackground2Number = Random.Range(0, backgroundColours.Length);
		}

		if (background2.GetComponent<SpriteRenderer>().color.a <= .1) {
			Color colour = backgroundColours [randomBackground2Number];
			colour.a = 0;
			background2.GetComponent<SpriteRenderer>().color = colour;
		} 
		else {
			background2.GetComponent<SpriteRenderer>().color = backgroundColours [randomBackground2Number];
		}
	}

	public void randomBackground2Bool(){
		background2Invisible = true;
		background1Invisible = false;
	}
}
