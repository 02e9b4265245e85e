/*
 * Each frame eases the object toward y = -50 while keeping its x, with SmoothDamp capped at a top
 * speed chosen by the static difficulty value 1, 2 or 3.
 */
using UnityEngine;

public class AutoMoveDown : MonoBehaviour {

	public Vector2 tempPosition;
	private Vector2 velocity = Vector2.zero;

	private void Update () {

		tempPosition = new Vector2 (transform.position.x, -50f);

		// With any other speed value the object does not move.
		if (DifficultyLevelScript.speed == 1) {
			transform.position = Vector2.SmoothDamp (transform.position, tempPosition, ref velocity, 0.3f,0.6f);
		}
		if (DifficultyLevelScript.speed == 2) {
			transform.position = Vector2.SmoothDamp (transform.position, tempPosition, ref velocity, 0.3f,1.3f);
		}
		if (DifficultyLevelScript.speed == 3) {
			transform.position = Vector2.SmoothDamp (transform.position, tempPosition, ref velocity, 0.3f,1.8f);
		}
	}
}
