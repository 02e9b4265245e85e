/*
 * Sends analytics events through the googleAnalytics component and Unity Analytics. A one-time
 * download event goes out after a test request succeeds and is guarded by a PlayerPrefs flag. A
 * gameplay event goes out on the first Update after another script sets the static send flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class GAv3EventHandler : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;

	public static bool send = false;

	WWW www;
	string url = "http://www.google.com";
	void Start () {
		// Keeps this handler alive across scene loads so the send flag is still polled.
		DontDestroyOnLoad(this);
		StartCoroutine(SendDownloadEvent());


	}

	IEnumerator SendDownloadEvent()
	{
		if(PlayerPrefs.GetInt("Game Downloaded") != 1)
		{
		    www = new WWW(url);
		    yield return www;
		    // If the request fails, the flag stays unset and the event is tried again the next
		    // time Start runs.
		    if(www.error == null)
		    {
		    googleAnalytics.LogEvent("DOWNLOAD_STATISTICS", "v1.0" ,"GOOGLEPLAY" , 1);
		    Analytics.CustomEvent("DOWNLOAD_STATISTICS", new Dictionary<string, object>
		        {
		          { "GOOGLEPLAY", 1d },
		        });
		    	PlayerPrefs.SetInt("Game Downloaded",1);
		    }

		}

	}
	// Update is called once per frame
	public void Update () {
		if(send)
		{
			Send ();
			Debug.Log(ScoreScript.selectedDifficulty + " " + ScoreScript.score);
			send = false;
		}
	}

	public void Send()
	{
		googleAnalytics.LogEvent("GAMEPLAY_STATISTICS", ScoreScript.selectedDifficulty , "SCORE" ,ScoreScript.score);
		Analytics.CustomEvent("GAMEPLAY_STATISTICS", new Dictionary<string, object>
        {
          { "DIFFICULTY", ScoreScript.selectedDifficulty },
          { "SCORE", ScoreScript.score },
        });
	}
}
