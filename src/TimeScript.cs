using UnityEngine;

public class TimeScript : MonoBehaviour {

	public float minutes;
	public float seconds;
	public float hundrets;
	public float timeStopSeconds;
	public float timeStopMinutes;

	public GameObject minutesText;
	public GameObject secondsText;
	public GameObject hundretsText;
	public GameObject spacing1;
	public GameObject spacing2;

	void Update () {

		timer ();

	}

	private void timer(){
		
		// Hundredths grows at ten per second and rolls over into a second at about 10, so this
		// counts tenths rather than true hundredths.
		if (hundrets <= 10) {
			hundrets += Time.deltaTime*10;
		}else if (hundrets >= 10) {
			seconds ++;
			hundrets = 0;
			
			if (seconds >= 60) {
				minutes ++;
				seconds = 0;
			}
		}


		// Pads single digits with a leading zero; seconds at 9 or less with hundredths above 9
		// matches no branch and leaves old text.
		if (seconds <= 9 && Mathf.Round (hundrets) <= 9) {
			// Minutes always get a zero prefix, so ten or more minutes shows three digits.
			minutesText.GetComponent<TextMesh>().text = "0" + minutes.ToString ("f0");
			secondsText.GetComponent<TextMesh>().text = "0" + seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = "0" + hundrets.ToString ("f0");

		}else if (seconds > 9 && Mathf.Round (hundrets) <= 9) {
			minutesText.GetComponent<TextMesh>().text = "0" + minutes.ToString ("f0");
			secondsText.GetComponent<TextMesh>().text = seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = "0" + hundrets.ToString ("f0");

		}else if (seconds > 9 && Mathf.Round (hundrets) > 9) {
			minutesText.GetComponent<TextMesh>().text = "0" + minutes.ToString ("f0");
			secondsText.GetComponent<TextMesh>().text = seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = hundrets.ToString ("f0");
		}

	}

	/// <summary>
	/// Clears the counters; the displayed text updates on the next frame.
	/// </summary>
	public void resetTime(){

		minutes = 0;
		seconds = 0;
		hundrets = 0;
	}
}
