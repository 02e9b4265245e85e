/*
 * Seeds default music, sound and vibration preferences and plays the attached music when music is
 * on, stopping it whenever the preference is "off".
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

	public static bool play = false;
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetString("MusicOn/Off") == PlayerPrefs.GetString("once")) {
			PlayerPrefs.SetString("MusicOn/Off", "on");
			PlayerPrefs.SetString("SoundOn/Off", "on");
			PlayerPrefs.SetString("VibrationOn/Off", "on");
			PlayerPrefs.SetString("once", "once");
		}
		// Update then calls Play just once, after which play stays false.
		play = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetString("MusicOn/Off") == "on" && play) {
			Debug.Log("playMusic");
			GetComponent<AudioSource>().Play ();
			play = false;

		}

		if(PlayerPrefs.GetString("MusicOn/Off") == "off") {
			GetComponent<AudioSource>().Stop ();
		}
	

	}


}
