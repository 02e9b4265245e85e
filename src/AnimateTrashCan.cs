/*
 * Plays a lane-reveal sequence. On its first Update it moves the four operator lanes to the x
 * values in LanePositions and hides them. When animateTrashCan is raised, it spawns one trash can
 * prefab per lane under game, waits about a second, then grows each lane in turn from 0 to full
 * size, fires a particle request there and settles the lane at 0.6. After the last lane it clears
 * its state, enables the cube spawner, destroys trash cans by tag and sets animationFinished.
 */
using UnityEngine;

public class AnimateTrashCan : MonoBehaviour {
	public GameObject plusLane;
	public GameObject minusLane;
	public GameObject multiplyLane;
	public GameObject divideLane;

	public GameObject trashCanPrefab;
	public GameObject cubeSpawner;
	public GameObject game;

	public GameObject[] trashCansDelete;

	Vector3 small = new Vector3(0, 0, 1);
	Vector3 bigger = new Vector3(1, 1, 1);
	Vector3 normal = new Vector3(0.6f, 0.6f, 1);

	public Vector3 plusLanePosition, minusLanePosition, multiplyLanePosition, divideLanePosition;

	public static bool animateTrashCan = false;

	/// <summary>
	/// A step code, not a time: 10 and 20 grow and settle the plus lane, 30 and 40 minus, 50 and 60
	/// multiply, 70 and 80 divide, then back to 10. Code here assigns only these whole numbers, so
	/// the float == tests match.
	/// </summary>
	public float animationTime = 10;
	float move;
	/// <summary>
	/// With speed 5, a grow or settle step takes about 0.2 s: at 60 fps move gains about 0.083 per
	/// frame and reaches 1 after about 12 frames.
	/// </summary>
	float speed = 5f;

	bool once = true;
	bool instantiateOnce = true;
	/// <summary>
	/// Seconds waited after the trash cans appear before the first lane grows.
	/// </summary>
	public float offset;

	public static bool animationFinished;

	void Update () 
	{
		if (once) 
		{
			plusLanePosition.x = LanePositions.plusLane.x;
			plusLanePosition.y = plusLane.transform.position.y;
			plusLanePosition.z = -2;
			plusLane.transform.position = plusLanePosition;
			plusLane.transform.localScale = small;


			minusLanePosition.x = LanePositions.minusLane.x;
			minusLanePosition.y = minusLane.transform.position.y;
			minusLanePosition.z = -2;
			minusLane.transform.position = minusLanePosition;
			minusLane.transform.localScale = small;

			multiplyLanePosition.x = LanePositions.multiplyLane.x;
			multiplyLanePosition.y = multiplyLane.transform.position.y;
			multiplyLanePosition.z = -2;
			multiplyLane.transform.position = multiplyLanePosition;
			multiplyLane.transform.localScale = small;

			divideLanePosition.x = LanePositions.divideLane.x;
			divideLanePosition.y = divideLane.transform.position.y;
			divideLanePosition.z = -2;
			divideLane.transform.position = divideLanePosition;
			divideLane.transform.localScale = small;

			once = false;
		}

		if (animateTrashCan) 
		{
			// Runs once per sequence; instantiateOnce is set back to true only when the sequence
			// ends or is reset.
			if (instantiateOnce) 
			{
				instantiateOnce = false;

				GameObject trashCanInstantiate1 = Instantiate (trashCanPrefab, new Vector3 (plusLane.transform.position.x, plusLane.transform.position.y, plusLane.transform.position.z), Quaternion.identity);
				trashCanInstantiate1.transform.parent = game.transform;

				GameObject trashCanInstantiate2 = Instantiate (trashCanPrefab, new Vector3 (minusLane.transform.position.x, minusLane.transform.position.y, minusLane.transform.position.z), Quaternion.identity);
				trashCanInstantiate2.transform.parent = game.transform;

				GameObject trashCanInstantiate3 = Instantiate (trashCanPrefab, new Vector3 (multiplyLane.transform.position.x, multiplyLane.transform.position.y, multiplyLane.transform.position.z), Quaternion.identity);
				trashCanInstantiate3.transform.parent = game.transform;

				GameObject trashCanInstantiate4 = Instantiate (trashCanPrefab, new Vector3 (divideLane.transform.position.x, divideLane.transform.position.y, divideLane.transform.position.z), Quaternion.identity);
				trashCanInstantiate4.transform.parent = game.transform;

				plusLane.transform.localScale = small;
				minusLane.transform.localScale = small;
				multiplyLane.transform.localScale = small;
				divideLane.transform.localScale = small;
			}

			// offset only counts while at or below 1, so the wait is a little over one second.
			if(offset<=1){
			offset+=Time.deltaTime;
			}

			if (offset > 1) 
			{
				// These are separate ifs, so a finished step hands straight to the next within the
				// same frame. When step 10 sets move to 1 and animationTime to 20, the 20 block
				// already subtracts from move.
				if (animationTime == 10) 
				{

					Debug.Log ("PlusLaneBigger");
					move += speed * Time.deltaTime;
					plusLane.transform.localScale = Vector3.Lerp (small, bigger, move);
					if (move >= 1) 
					{
						move = 1;
						animationTime = 20;

						// Publishes the lane position and a request flag as statics on
						// ParticleManagerScript.
						ParticleManagerScript.temp = plusLane.transform.position;
						ParticleManagerScript.instantiateSmallerParticleSystem = true;
					}
				}

				if (animationTime == 20) 
				{
					Debug.Log ("PlusLaneNormall");
					move -= speed * Time.deltaTime;
					// Lerp(normal, bigger, move) shrinks the lane from 1 to 0.6 as move falls back
					// to 0.
					plusLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
					if (move <= 0) {
						move = 0;
						animationTime = 30;
					}
				}

				if (animationTime == 30) 
				{

					Debug.Log ("MinusLaneBigger");
					move += speed * Time.deltaTime;
					minusLane.transform.localScale = Vector3.Lerp (small, bigger, move);

					if (move >= 1) 
					{
						move = 1;
						animationTime = 40;

						ParticleManagerScript.temp = minusLane.transform.position;
						ParticleManagerScript.instantiateSmallerParticleSystem = true;
					}
				}

				if (animationTime == 40) 
				{
					Debug.Log ("MinusLaneNormall");
					move -= speed * Time.deltaTime;
					minusLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
					if (move <= 0) {
						move = 0;
						animationTime = 50;
					}
				}

				if (animationTime == 50) 
				{

					Debug.Log ("MultiplyLaneBigger");
					move += speed * Time.deltaTime;
					multiplyLane.transform.localScale = Vector3.Lerp (small, bigger, move);

					if (move >= 1) 
					{
						move = 1;
						animationTime = 60;

						ParticleManagerScript.temp = multiplyLane.transform.position;
						ParticleManagerScript.instantiateSmallerParticleSystem = true;
					}
				}

				if (animationTime == 60) 
				{
					Debug.Log ("MultiplyLaneNormall");
					move -= speed * Time.deltaTime;
					multiplyLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
					if (move <= 0) 
					{
						move = 0;
						animationTime = 70;
					}
				}

				if (animationTime == 70)
				{

					Debug.Log ("DivideLaneBigger");
					move += speed * Time.deltaTime;
					divideLane.transform.localScale = Vector3.Lerp (small, bigger, move);

					if (move >= 1) 
					{
						move = 1;
						animationTime = 80;

						ParticleManagerScript.temp = divideLane.transform.position;
						ParticleManagerScript.instantiateSmallerParticleSystem = true;
					}
				}

				if (animationTime == 80) 
				{
					Debug.Log ("DivideLaneNormall");
					move -= speed * Time.deltaTime;
					divideLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
					if (move <= 0)
					{
						move = 0;
						// End of the sequence: state returns to its starting values, so the next
						// raise of animateTrashCan replays it.
						animationTime = 10;
						animateTrashCan = false;

						offset = 0;
						instantiateOnce = true;
						cubeSpawner.SetActive (true);
						// Finds by tag across the scene, so every active object tagged
						// trashCanPrefab is destroyed, not only the four spawned above.
						trashCansDelete = GameObject.FindGameObjectsWithTag ("trashCanPrefab");
						foreach (GameObject trashCanToDelete in trashCansDelete) {
							Destroy (trashCanToDelete);
						}

						animationFinished = true;


					}
				}


			}
		}
	}

	public void AnimateTrashCanTrue()
	{
		animateTrashCan = true;
	}

	/// <summary>
	/// Stops the sequence where it is, rewinds it to the first step and disables the cube spawner,
	/// which the normal end instead enables. Lane scales and spawned trash cans are left as they
	/// are.
	/// </summary>
	public void resetAnimateTrashCan()
	{
	move = 0;
	animationTime = 10;
	animateTrashCan = false;

	offset = 0;
	instantiateOnce = true;
	cubeSpawner.SetActive (false);
	}



	/// <summary>
	/// Re-enables the spawner only after a sequence has completed; animationFinished stays true
	/// until animationFinishedFalse clears it.
	/// </summary>
	public void activateCubeSpawner()
	{
		if (animationFinished) 
		{
			cubeSpawner.SetActive (true);
		}
	}

	public void animationFinishedFalse()
	{
		animationFinished = false;
	}
}
