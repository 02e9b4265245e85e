using UnityEngine;

public class DestroyCube : MonoBehaviour {

	/// <summary>
	/// Static counter kept on the class.
	/// </summary>
	public static int controlor = 1;
	// Use this for initialization
	void Start () {
	}

}
