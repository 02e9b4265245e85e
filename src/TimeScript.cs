/*
 * Runs a stopwatch from frame time, keeping minutes, seconds and hundredths as floats and writing
 * each as two-digit text into three TextMesh objects. resetTime zeroes the count.
 */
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
		
		// Hundredths grows at a hundred per second and rolls over into a second as soon as it
		// would show 100.
		if (hundrets <= 100) {
			hundrets += Time.deltaTime*100;
		}
		// Rounding counts 99.5 as a full second, and any excess over 100 is dropped when
		// hundredths go back to 0. At 60 fps each frame adds about 1.67, so 98.3 becomes 100.0 and
		// seconds rise by one. At most one second is added per frame.
		if (Mathf.Round (hundrets) >= 100) {
			seconds ++;
			hundrets = 0;
			
			if (seconds >= 60) {
				minutes ++;
				seconds = 0;
			}
		}


		// Pads single digits with a leading zero; minutes always show at least two digits.
		if (seconds <= 9 && Mathf.Round (hundrets) <= 9) {
			// "00" pads minutes to two digits; "f0" prints seconds and hundredths rounded with no
			// decimals, so padding comes from the explicit "0".
			minutesText.GetComponent<TextMesh>().text = minutes.ToString ("00");
			secondsText.GetComponent<TextMesh>().text = "0" + seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = "0" + hundrets.ToString ("f0");

		}else if (seconds <= 9 && Mathf.Round (hundrets) > 9) {
			minutesText.GetComponent<TextMesh>().text = minutes.ToString ("00");
			secondsText.GetComponent<TextMesh>().text = "0" + seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = hundrets.ToString ("f0");

		}else if (seconds > 9 && Mathf.Round (hundrets) <= 9) {
			minutesText.GetComponent<TextMesh>().text = minutes.ToString ("00");
			secondsText.GetComponent<TextMesh>().text = seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = "0" + hundrets.ToString ("f0");

		}else if (seconds > 9 && Mathf.Round (hundrets) > 9) {
			minutesText.GetComponent<TextMesh>().text = minutes.ToString ("00");
			secondsText.GetComponent<TextMesh>().text = seconds.ToString ("f0");
			hundretsText.GetComponent<TextMesh>().text = hundrets.ToString ("f0");
		}

	}

	/// <summary>
	/// Zeroes the count; the text shows it on the next Update.
	/// </summary>
	public void resetTime(){

		minutes = 0;
		seconds = 0;
		hundrets = 0;
	}
}
