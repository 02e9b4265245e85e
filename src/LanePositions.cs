/*
 * Computes four lane spawn points from the main camera at Start and shares them through static
 * fields, which stay zero until then.
 */
using UnityEngine;

public class LanePositions : MonoBehaviour {

	public static Vector3 plusLane;
	public static Vector3 minusLane;
	public static Vector3 multiplyLane;
	public static Vector3 divideLane;
	Vector2 screenSize;
	// Use this for initialization
	void Start () {
		Vector3 cameraPosition = Camera.main.transform.position;
		// Half the visible width in world units, measured between the bottom corners of the
		// screen.
		screenSize.x = Vector2.Distance( Camera.main.ScreenToWorldPoint(new Vector2(0,0)) , Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,0))) * .5f;
		screenSize.y = Vector2.Distance( Camera.main.ScreenToWorldPoint(new Vector2(0,0)) , Camera.main.ScreenToWorldPoint(new Vector2(0,Screen.height))) * .5f;

		// Lanes sit at the centres of four equal columns, one fifth of a half-height above the top
		// edge; a half-width of 4 gives x offsets of -3, -1, 1 and 3.
		plusLane = new Vector3 (cameraPosition.x - (screenSize.x/4*3), cameraPosition.y + screenSize.y + (screenSize.y/5), 0);
		minusLane = new Vector3 (cameraPosition.x - (screenSize.x/4), cameraPosition.y + screenSize.y + (screenSize.y/5), 0);
		divideLane = new Vector3 (cameraPosition.x + (screenSize.x/4*3), cameraPosition.y + screenSize.y + (screenSize.y/5), 0);
		multiplyLane = new Vector3 (cameraPosition.x + (screenSize.x/4), cameraPosition.y + screenSize.y + (screenSize.y/5), 0);
	}
}
