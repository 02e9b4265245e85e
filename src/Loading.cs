using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads the scene at build index 1 straight away.
		SceneManager.LoadScene (1);
	}
}
