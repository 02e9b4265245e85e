/*
 * Spins the object by rotation degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Rotating : MonoBehaviour {

	public Vector3 rotation = new Vector3(0, 0, -90);
	
	void Update () {
		transform.Rotate(rotation * Time.deltaTime);
	}
}
