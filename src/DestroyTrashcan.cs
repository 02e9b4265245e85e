using UnityEngine;

public class DestroyTrashcan : MonoBehaviour {

	private float destroyTime = 18f;
	
	// Update is called once per frame
	void Update () {
		// Counting 18 down at 5 per second removes the object after about 3.6 seconds.
		destroyTime -= 5 * Time.deltaTime;

		if (destroyTime <= 0) {
			Destroy (this.gameObject);
		}
	}
}
