/*
 * Each frame moves the object up to 0.5 units straight up toward y = 50 and clears both swipe
 * direction flags.
 */
using UnityEngine;

public class SwipeUp : MonoBehaviour {

	private Vector2 tempPosition;
	// Update is called once per frame
	void Update () {
		tempPosition = new Vector2 (transform.position.x, 50);
		
		transform.position = Vector2.MoveTowards (transform.position, tempPosition, 0.5f);
		SwipeDetector.horizontalMovement = false;
		SwipeDetector.verticalMovement = false;
	}
}
