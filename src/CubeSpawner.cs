using UnityEngine;

/// <summary>
/// Spawns one falling number per timer period in a random lane.
/// </summary>
public class CubeSpawner : MonoBehaviour {

	public GameObject cube;
	public GameObject parentObject;

	private int randomLane;
	private int colour;

	public float spawnTimer;

    private void FixedUpdate () {
		// Counts down in fixed steps so the spawn rate does not depend on frame rate.
		spawnTimer -= Time.fixedDeltaTime; //this is to hace the objects spawn at a even rate, can be used to slow it down or speed it up 

		if (spawnTimer <= 0f) {
			// If speed is not 1, 2 or 3 the timer is not refilled and a number spawns on every
			// fixed step.
			if (DifficultyLevelScript.speed == 1) { //for easy plyers to learn slowest spawn rate
				spawnTimer = 3f;
			}
			if (DifficultyLevelScript.speed == 2) {//medium spawn rate
				spawnTimer = 1.5f;
			}
			if (DifficultyLevelScript.speed == 3) {//fastest spawn rate
				spawnTimer = 1f;
			}
				// The upper bound of the int Range overload is exclusive, so this gives 1 to 4,
				// one per lane.
				randomLane = Random.Range (1, 5);

			if (randomLane == 1) {
				GameObject gO = Instantiate (cube, LanePositions.plusLane, Quaternion.identity);
				gO.transform.parent = parentObject.transform; //for sorting a creathers of oobjects 
			}
			if (randomLane == 2) {
				GameObject gO = Instantiate (cube, LanePositions.minusLane, Quaternion.identity);
				gO.transform.parent = parentObject.transform;
			}
			if (randomLane == 3) {
				GameObject gO = Instantiate (cube, LanePositions.multiplyLane, Quaternion.identity);
				gO.transform.parent = parentObject.transform;
			}
			if (randomLane == 4) {
				GameObject gO = Instantiate (cube, LanePositions.divideLane, Quaternion.identity);
				gO.transform.parent = parentObject.transform;
			}
				
		}
				
	}

	/// <summary>
	/// Zero makes the next fixed step spawn at once.
	/// </summary>
	public void ResetCubeSpawnerTimer(){
		spawnTimer = 0f;
	}

}
