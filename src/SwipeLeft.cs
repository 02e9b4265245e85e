/*
 * Moves the object one lane left at 10 units per second, picking the target from the lane range
 * its x lies in, with lanes ordered plus, minus, multiply, divide from left to right. On arrival
 * it clears both swipe flags and disables itself. From the plus lane or further left it instead
 * heads 5 units past that lane and destroys the object.
 */
using UnityEngine;

public class SwipeLeft : MonoBehaviour {

	private Vector2 tempPosition;

	// Update is called once per frame
	void Update () {

		// The first matching range wins, so an object exactly on the plus lane is pushed off and
		// destroyed rather than kept.
		if (transform.position.x <= LanePositions.plusLane.x) {
						tempPosition.x = LanePositions.plusLane.x-5;
						tempPosition.y = transform.position.y;

						transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);

						// Exact equality works because MoveTowards returns the target itself once
						// it is within one step.
						if (transform.position.x == tempPosition.x) {
								SwipeDetector.horizontalMovement = false;
								SwipeDetector.verticalMovement = false;
								Destroy (transform.gameObject);
						}

				} else if (transform.position.x <= LanePositions.minusLane.x &&
						transform.position.x >= LanePositions.plusLane.x) {
						tempPosition.x = LanePositions.plusLane.x;
						tempPosition.y = transform.position.y;

						transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);

						if (transform.position.x == LanePositions.plusLane.x) {
								SwipeDetector.horizontalMovement = false;
								SwipeDetector.verticalMovement = false;
								GetComponent<SwipeLeft>().enabled = false;
						}
				} else if (transform.position.x <= LanePositions.multiplyLane.x &&
						transform.position.x >= LanePositions.minusLane.x) {
						tempPosition.x = LanePositions.minusLane.x;
						tempPosition.y = transform.position.y;

						transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);

						if (transform.position.x == LanePositions.minusLane.x) {
								SwipeDetector.horizontalMovement = false;
								SwipeDetector.verticalMovement = false;
							GetComponent<SwipeLeft>().enabled = false;
						}
				} else if (transform.position.x <= LanePositions.divideLane.x && transform.position.x >= LanePositions.multiplyLane.x) {
						tempPosition.x = LanePositions.multiplyLane.x;
						tempPosition.y = transform.position.y;

						transform.position = Vector2.MoveTowards (transform.position, tempPosition, 10 * Time.deltaTime);

						if (transform.position.x == LanePositions.multiplyLane.x) {
								SwipeDetector.horizontalMovement = false;
								SwipeDetector.verticalMovement = false;
							GetComponent<SwipeLeft>().enabled = false;
						}
				}
		}
}
