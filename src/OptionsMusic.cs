/*
 * Toggles music from a button, keeping the choice in the MusicOn/Off pref and showing it with the
 * child icon and a red or green button colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMusic : MonoBehaviour {

	public Sprite musicOff;
	public Sprite musicOn;

	// Use this for initialization
	void Start () 
	{
		// Only the value off counts as off; any other value, including a missing key, shows music
		// as on.
		if(PlayerPrefs.GetString("MusicOn/Off") == "off")
		{
			Debug.Log(PlayerPrefs.GetString ("MusicOn/Off"));
			transform.GetChild (0).GetComponent<Image>().sprite = musicOff;
			GetComponent<Image>().color = new Color32(231,76,60,255);
		}
		else
		{
			Debug.Log(PlayerPrefs.GetString ("MusicOn/Off"));
			transform.GetChild (0).GetComponent<Image>().sprite = musicOn;
			GetComponent<Image>().color = new Color32(46,204,113,255);
		}
	}
	
	public void musicOptions()
	{
		// The current sprite, not the pref, decides which way the toggle goes.
		if (transform.GetChild (0).GetComponent<Image> ().sprite == musicOn)
		{
			transform.GetChild (0).GetComponent<Image> ().sprite = musicOff;
			GetComponent <Image>().color = new Color32(231,76,60,255);
			PlayerPrefs.SetString ("MusicOn/Off", "off");
			Debug.Log(PlayerPrefs.GetString ("MusicOn/Off"));
		}
		else
		{
			transform.GetChild (0).GetComponent<Image> ().sprite = musicOn;
			GetComponent <Image>().color = new Color32(46,204,113,255);
			PlayerPrefs.SetString ("MusicOn/Off", "on");

            SoundScript.play = true;
			Debug.Log(PlayerPrefs.GetString ("MusicOn/Off"));
		}
	}
}
