/*
 * Moves the object one lane right at 10 units per second, mirroring SwipeLeft: the lane range its
 * x lies in picks the next lane, and on arrival it clears both swipe flags and disables itself.
 * From the divide lane or further right it heads 5 units past that lane and destroys the object.
 */
using UnityEngine;

public class SwipeRight : MonoBehaviour {

    private Vector2 tempPosition;

	// Update is called once per frame
	void Update () {



        // These are separate ifs, so each one tests the position the previous one may just have
        // moved. An object sitting exactly on a lane matches the range to its right and moves on.
        if (transform.position.x >= LanePositions.divideLane.x) {

			tempPosition.x = LanePositions.divideLane.x+5;
            tempPosition.y = transform.position.y;

            transform.position = Vector2.MoveTowards(transform.position, tempPosition, 10 * Time.deltaTime);

		// MoveTowards returns the exact target once within one step, so this equality ends the
		// move.
		if (transform.position.x == tempPosition.x) {
			SwipeDetector.horizontalMovement = false;
			SwipeDetector.verticalMovement = false;
			Destroy (transform.gameObject);
		}
        } if (transform.position.x >= LanePositions.multiplyLane.x &&
						transform.position.x <= LanePositions.divideLane.x) {
			tempPosition.x = LanePositions.divideLane.x;
			tempPosition.y = transform.position.y;
			
			transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);
			
			if (transform.position.x == LanePositions.divideLane.x) {
				SwipeDetector.horizontalMovement = false;
				SwipeDetector.verticalMovement = false;
				GetComponent<SwipeRight>().enabled = false;
			}
		} if (transform.position.x >= LanePositions.minusLane.x &&
						transform.position.x <= LanePositions.multiplyLane.x) {
			tempPosition.x = LanePositions.multiplyLane.x;
			tempPosition.y = transform.position.y;
			
			transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);
			
			if (transform.position.x == LanePositions.multiplyLane.x) {
				SwipeDetector.horizontalMovement = false;
				SwipeDetector.verticalMovement = false;
				GetComponent<SwipeRight>().enabled = false;
			}
		} if (transform.position.x >= LanePositions.plusLane.x &&
						transform.position.x <= LanePositions.minusLane.x) {
			tempPosition.x = LanePositions.minusLane.x;
			tempPosition.y = transform.position.y;
			
			transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);
			
			if (transform.position.x == LanePositions.minusLane.x) {
				SwipeDetector.horizontalMovement = false;
				SwipeDetector.verticalMovement = false;
				GetComponent<SwipeRight>().enabled = false;
			}
		}
    }
}
