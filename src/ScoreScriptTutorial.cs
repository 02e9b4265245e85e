using UnityEngine;

/// <summary>
/// Shows the tutorial round's score, kept apart from the main game's ScoreScript.score.
/// </summary>
public class ScoreScriptTutorial : MonoBehaviour {

	public static int score;

	void Update () {
		GetComponent<TextMesh>().text = score.ToString ();
	}
}
