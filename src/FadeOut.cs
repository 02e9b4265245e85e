/*
 * Fades the sprite out by 0.01 alpha per frame. At the end it asks the camera's RandomBackground
 * to change the background that matches this object's name, then resets alpha and disables itself.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

	public GameObject mainCamera;
    public float alpha = 1;
	
	// Update is called once per frame
	void Update () {
        alpha -= 0.01f;

        Color objectColor = GetComponent<SpriteRenderer>().color;
        objectColor.a = alpha;
        GetComponent<SpriteRenderer>().color = objectColor;

		// This window spans about ten frames, so the matching Bool method is called on each of
		// those frames.
		if (alpha <= 0.4f && alpha >= 0.3f) {
			if (gameObject.name == "Background") {
			mainCamera.GetComponent<RandomBackground> ().randomBackground1Bool ();
			}
			if (gameObject.name == "Background2") {
			mainCamera.GetComponent<RandomBackground> ().randomBackground2Bool ();
			}
		}

        if (alpha <= 0) {
			if (gameObject.name == "Background") {
				mainCamera.GetComponent<RandomBackground> ().randomBackground1 ();
    	    }
			if (gameObject.name == "Background2") {
				mainCamera.GetComponent<RandomBackground> ().randomBackground2 ();
			}

            alpha = 1;
            objectColor.a = 0;

            GetComponent<FadeOut>().enabled = false;
        }

		}
}
