/*
 * Moves three divider lines sideways to the boundaries between four equal screen columns, keeping
 * each line's height.
 */
using UnityEngine;

public class LinePositions : MonoBehaviour {
	public GameObject line1;
	public GameObject line2;
	public GameObject line3;

	Vector3 line1Position;
	Vector3 line2Position;
	Vector3 line3Position;

	Vector2 screenSize;

	void Start () {

		Vector3 cameraPosition = Camera.main.transform.position;
		screenSize.x = Vector2.Distance( Camera.main.ScreenToWorldPoint(new Vector2(0,0)) , Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,0))) * .5f;

		// Offsets are half of the half-width, so a half-width of 4 puts the lines at -2, 0 and 2
		// from the camera.
		line1Position = new Vector3 (cameraPosition.x - (screenSize.x/4*2), line1.transform.position.y, 0);
		line1.transform.position = line1Position;
		line2Position = new Vector3 (cameraPosition.x, line2.transform.position.y, 0);
		line2.transform.position = line2Position;
		line3Position = new Vector3 (cameraPosition.x + (screenSize.x/4*2), line3.transform.position.y, 0);
		line3.transform.position = line3Position;
	}
}
