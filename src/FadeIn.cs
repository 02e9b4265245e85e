/*
 * Raises the sprite's alpha by 0.01 per frame, taking about 100 frames to reach opaque. It then
 * resets alpha to 0 and disables itself, so re-enabling it restarts the fade.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	public float alpha = 0;
	public GameObject mainCamera;
	
	// Update is called once per frame
	void Update () {
		
		alpha += 0.01f;

		Color objectColor = GetComponent<SpriteRenderer> ().color; 
		objectColor.a = alpha;
		GetComponent<SpriteRenderer> ().color = objectColor;

		if (objectColor.a >= 1.0f) {
			alpha = 0; 
			objectColor.a = 1f;

			GetComponent<FadeIn> ().enabled = false; 
		}
	}
}
