/*
 * Toggles the sound button between on and off, keeping the child icon sprite, the button's tint,
 * the mute flag on buttonSound's AudioSource and the stored "SoundOn/Off" preference in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOptions : MonoBehaviour {

	public Sprite soundOff;
	public Sprite soundOn;
	public GameObject buttonSound;

	// Use this for initialization
	void Start () {

		// Any stored value other than "off" shows the on state.
		if(PlayerPrefs.GetString("SoundOn/Off") == "off"){
			transform.GetChild (0).GetComponent<Image>().sprite = soundOff;
			GetComponent<Image>().color = new Color32(231,76,60,255);
			buttonSound.GetComponent<AudioSource> ().mute = true;
		}else {
			transform.GetChild (0).GetComponent<Image>().sprite = soundOn;
			GetComponent<Image>().color = new Color32(46,204,113,255);
			buttonSound.GetComponent<AudioSource> ().mute = false;
		}
	}

	public void soundOptions(){

		// The current icon sprite, not the preference, decides which way to toggle, so Start must
		// have set it first.
		if(transform.GetChild (0).GetComponent<Image>().sprite == soundOn){
			transform.GetChild (0).GetComponent<Image>().sprite = soundOff;
			GetComponent<Image>().color = new Color32(231,76,60,255);
			buttonSound.GetComponent<AudioSource> ().mute = true;
			PlayerPrefs.SetString("SoundOn/Off", "off");
		}else {
			transform.GetChild (0).GetComponent<Image>().sprite = soundOn;
			GetComponent<Image>().color = new Color32(46,204,113,255);
			buttonSound.GetComponent<AudioSource> ().mute = false;
			PlayerPrefs.SetString("SoundOn/Off", "on");
		}
	}
}
