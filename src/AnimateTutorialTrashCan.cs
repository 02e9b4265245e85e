/*
 * Plays a one-shot tutorial sequence that drops a bin onto each of the four operation lanes and
 * pops the lanes one after another. On its first frame it parks the four lane objects at the
 * shared lane x positions with zero scale. Once the static animateTrashCan flag is raised, for
 * example through AnimateTrashCanTrue, Update spawns the bins once and steps a phase code in
 * animationTime through a grow step and a settle step per lane, handing each lane's position to
 * ParticleManagerScript. The last step clears the flag, reactivates the cube spawner, destroys
 * objects tagged trashCanPrefab and raises animationFinished for other scripts to read and clear.
 */
using UnityEngine;

public class AnimateTutorialTrashCan : MonoBehaviour {

	public GameObject plusLane;
	public GameObject minusLane;
	public GameObject multiplyLane;
	public GameObject divideLane;

	public GameObject trashCanPrefab, cubeSpawner;
	public GameObject[] trashCansDelete;

	/// <summary>
	/// Working copies whose x, y and z are all written on the first frame, so Inspector values for
	/// them are overwritten.
	/// </summary>
	public Vector3 plusLanePosition, minusLanePosition, multiplyLanePosition, divideLanePosition;

	/// <summary>
	/// A phase code, not a duration: 10, 30, 50 and 70 grow the plus, minus, multiply and divide
	/// lanes, 20, 40, 60 and 80 settle them, and 80 wraps back to 10.
	/// </summary>
	public float animationTime = 10;
	/// <summary>
	/// Lerp parameter shared by every phase and kept in 0..1; it rises during grow phases and falls
	/// during settle phases.
	/// </summary>
	float move = 0.0f;
	public float offset;

	/// <summary>
	/// Static, so other tutorial scripts read and set these without a reference; speedUpOn is also
	/// cleared from the divide lane collision handler.
	/// </summary>
	public static bool animateTrashCan = false, animationFinished, speedUpOn;

	/// <summary>
	/// small hides a lane with zero x and y, bigger is the pop peak, and normal is the resting 0.6
	/// size that each settle phase ends on.
	/// </summary>
	Vector3 small = new Vector3 (0, 0, 1), bigger = new Vector3 (1, 1, 1), normal = new Vector3 (0.6f, 0.6f, 1);
	/// <summary>
	/// Lerp units per second: at 60 frames per second move changes by about 0.083 a frame, so each
	/// step takes about 0.2 s and a full run about 1.6 s.
	/// </summary>
	float speed = 5;
	bool once = true, instantiateOnce = true;



	// Update is called once per frame
	void Update () {

		// Runs only on the first Update; once is not restored by resetAnimateTrashCan, so a
		// reactivated object leaves the lanes where they are.
		if (once) {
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
			speedUpOn = true;
		}

		if (animateTrashCan) {

			// Spawns the four bins once per run; the final phase sets the guard again for the next
			// run.
			if (instantiateOnce) {
				instantiateOnce = false;

				GameObject instantiatedTrashCanPlus = Instantiate (trashCanPrefab, new Vector3 (plusLane.transform.position.x, plusLane.transform.position.y, plusLane.transform.position.z + 0.5f), Quaternion.identity);
				instantiatedTrashCanPlus.transform.parent = gameObject.transform;
				GameObject instantiatedTrashCanMinus = Instantiate (trashCanPrefab, new Vector3 (minusLane.transform.position.x, minusLane.transform.position.y, minusLane.transform.position.z + 0.5f), Quaternion.identity);
				instantiatedTrashCanMinus.transform.parent = gameObject.transform;
				GameObject instantiatedTrashCanMultiply = Instantiate (trashCanPrefab, new Vector3 (multiplyLane.transform.position.x, multiplyLane.transform.position.y, multiplyLane.transform.position.z + 0.5f), Quaternion.identity);
				instantiatedTrashCanMultiply.transform.parent = gameObject.transform;
				GameObject instantiatedTrashCanDivide = Instantiate (trashCanPrefab, new Vector3 (divideLane.transform.position.x, divideLane.transform.position.y, divideLane.transform.position.z + 0.5f), Quaternion.identity);
				instantiatedTrashCanDivide.transform.parent = gameObject.transform;

				plusLane.transform.localScale = small;
				minusLane.transform.localScale = small;
				multiplyLane.transform.localScale = small;
				divideLane.transform.localScale = small;
			}

			// The phase blocks are plain ifs, not else-ifs, so a handover runs the next phase in
			// the same frame: move reaches 1, animationTime becomes 20, and the settle block
			// lowers move at once.
			if (animationTime == 10) {
				Debug.Log ("PlusLaneBigger");
				move += speed * Time.deltaTime;
				plusLane.transform.localScale = Vector3.Lerp (small, bigger, move);
				// Clamping move to 1 gives the settle phase an exact start, and the particle burst
				// is requested only at this peak.
				if (move >= 1) {
					move = 1;
					animationTime = 20;
					ParticleManagerScript.temp = plusLane.transform.position;
					ParticleManagerScript.instantiateSmallerParticleSystem = true;
				}
			}

			if (animationTime == 20) {
				Debug.Log ("PlusLaneNormall");
				move -= speed * Time.deltaTime;
				// Lerping from normal to bigger while move falls from 1 to 0 leaves the lane at
				// 0.6 instead of shrinking it back to zero.
				plusLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
				if (move <= 0) {
					move = 0;
					animationTime = 30;
				}
			}

			if (animationTime == 30) {
				Debug.Log ("MinusLaneBigger");
				move += speed * Time.deltaTime;
				minusLane.transform.localScale = Vector3.Lerp (small, bigger, move);
				if (move >= 1) {
					move = 1;
					animationTime = 40;
					ParticleManagerScript.temp = minusLane.transform.position;
					ParticleManagerScript.instantiateSmallerParticleSystem = true;
				}
			}

			if (animationTime == 40) {
				Debug.Log ("MinusLaneNormall");
				move -= speed * Time.deltaTime;
				minusLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
				if (move <= 0) {
					move = 0;
					animationTime = 50;
				}
			}

			if (animationTime == 50) {
				Debug.Log ("MultiplyLaneBigger");
				move += speed * Time.deltaTime;
				multiplyLane.transform.localScale = Vector3.Lerp (small, bigger, move);
				if (move >= 1) {
					move = 1;
					animationTime = 60;
					ParticleManagerScript.temp = multiplyLane.transform.position;
					ParticleManagerScript.instantiateSmallerParticleSystem = true;
				}
			}

			if (animationTime == 60) {
				Debug.Log ("MultiplyLaneNormall");
				move -= speed * Time.deltaTime;
				multiplyLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
				if (move <= 0) {
					move = 0;
					animationTime = 70;
				}
			}

			if (animationTime == 70) {
				Debug.Log ("DivideLaneBigger");
				move += speed * Time.deltaTime;
				divideLane.transform.localScale = Vector3.Lerp (small, bigger, move);
				if (move >= 1) {
					move = 1;
					animationTime = 80;
					ParticleManagerScript.temp = divideLane.transform.position;
					ParticleManagerScript.instantiateSmallerParticleSystem = true;
				}
			}

			if (animationTime == 80) {
				Debug.Log ("DivideLaneNormall");
				move -= speed * Time.deltaTime;
				divideLane.transform.localScale = Vector3.Lerp (normal, bigger, move);
				// End of the run: move, phase and flags are restored and the spawner resumes. Bins
				// are found by tag, so any object tagged trashCanPrefab is destroyed, not only
				// this run's four.
				if (move <= 0) {
					move = 0;
					animationTime = 10;
					animateTrashCan = false;
					cubeSpawner.SetActive (true);
					offset = 0;
					speedUpOn = true;
					instantiateOnce =true;
					trashCansDelete = GameObject.FindGameObjectsWithTag ("trashCanPrefab");
					foreach (GameObject obj in trashCansDelete) {
						Destroy (obj);
					}
					animationFinished = true;

				}
			}
		}

	}

	/// <summary>
	/// Starts the sequence; since the flag is static, any active instance's Update picks it up.
	/// </summary>
	public void AnimateTrashCanTrue(){
		animateTrashCan = true;
}

		/// <summary>
		/// Rewinds the sequence: it restores the phase, move and flags, returns every lane to
		/// normal size and deactivates this object, without destroying spawned bins.
		/// </summary>
		public void resetAnimateTrashCan(){
		move = 0.0f;
		animationTime = 10;
		animateTrashCan = false;
		offset = 0;
		instantiateOnce = true;
		speedUpOn = false;
		plusLane.transform.localScale = normal;
		minusLane.transform.localScale = normal;
		multiplyLane.transform.localScale = normal;
		divideLane.transform.localScale = normal;

		gameObject.SetActive(false);
	}


	/// <summary>
	/// Lets whoever reads animationFinished clear it, so the signal is acted on once.
	/// </summary>
	public void animationFinishedFalse(){
		animationFinished = false;
	}

	public void SpeedUpOnTrue(){
		speedUpOn = true;
	}
}
