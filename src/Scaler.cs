/*
 * Pops the object once per enable: scale grows 0.05 per frame to 0.8, then shrinks to 0.6. It then
 * snaps to 0.7, resets n and disables itself.
 */
using UnityEngine;

public class Scaler : MonoBehaviour {

	public int n;

	// Update is called once per frame
	void Update () {
		if (n == 0) {
			transform.localScale += new Vector3 (.05f, .05f, .05f);
			
			if (transform.localScale.x >= .8f) {
				n++;
			}
		}
		
		if (n == 1) {
			transform.localScale -= new Vector3 (.05f, .05f, .05f);
			
			if (transform.localScale.x <= .6f) {
				transform.localScale = new Vector3(.7f, .7f, .7f);
				n--;
				GetComponent<Scaler>().enabled = false;
			}
		}
	}
}
