/*
 * Pulses the ring once per enable, changing scale by 0.0125 per frame: up to 0.8, down to 0.4,
 * then up to 0.6. It then resets n and disables itself.
 */
using UnityEngine;

public class RingAnimation : MonoBehaviour {
	
	public int n;

	void Update () {
		if (n == 0) {
			transform.localScale += new Vector3 (.0125f, .0125f, .0125f);
			
			if (transform.localScale.x >= .8f) {
				n++;
			}
		}
		
		if (n == 1) {
			transform.localScale -= new Vector3 (.0125f, .0125f, .0125f);
			
			if (transform.localScale.x <= .4f) {
				n++;
			}
		}

		if (n == 2) {
			transform.localScale += new Vector3 (.0125f, .0125f, .0125f);
			
			if (transform.localScale.x >= .6f) {
				n -= 2;
				GetComponent<RingAnimation>().enabled = false;
			}
		}
	}
}
