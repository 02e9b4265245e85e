using UnityEngine;

public class DestroyParticle : MonoBehaviour {

	private float destroyTime = 2f;
	
	// Update is called once per frame
	void Update () { //used for destroying the particle system after 2 secconds or the length of time it is alive
		destroyTime -= Time.deltaTime;

		if (destroyTime <= 0) {
			Destroy (this.gameObject);
		}
	}
}
