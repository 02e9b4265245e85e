/*
 * Shows the stored best score for the selected difficulty on this object's TextMesh and refreshes
 * it every frame. Each of the nine difficulty strings, a speed with a number range, maps to its
 * own PlayerPrefs key. If the stored value equals the firstTime pref, 0 is shown instead. Because
 * GetInt returns 0 for a missing key, a score that was never set also shows 0 when firstTime is
 * unset. A string that matches none of the nine leaves the text unchanged.
 */
using UnityEngine;

public class HiScoreScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Range 1-99 uses the Easy keys, 100-999 the Medium keys and 1000-9999 the Hard keys; the
        // speed word becomes the suffix, so SLOW_1-99 reads EasySlow.
        if (ScoreScript.selectedDifficulty == "SLOW_1-99")
        {
            // Example: with firstTime and EasySlow both stored as -1, 0 is shown rather than -1;
            // with EasySlow at 42, the text reads 42.
            if (PlayerPrefs.GetInt("EasySlow") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("EasySlow").ToString();
            }
        }

        if (ScoreScript.selectedDifficulty == "SLOW_100-999")
        {
            if (PlayerPrefs.GetInt("MediumSlow") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("MediumSlow").ToString();
            }
        }

        if (ScoreScript.selectedDifficulty == "SLOW_1000-9999")
        {
            if (PlayerPrefs.GetInt("HardSlow") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("HardSlow").ToString();
            }
        }
        // MEDIUM strings read keys ending in Medium, so MEDIUM_100-999 reads MediumMedium.
        if (ScoreScript.selectedDifficulty == "MEDIUM_1-99")
        {
            if (PlayerPrefs.GetInt("EasyMedium") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("EasyMedium").ToString();
            }
        }

        if (ScoreScript.selectedDifficulty == "MEDIUM_100-999")
        {
            if (PlayerPrefs.GetInt("MediumMedium") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("MediumMedium").ToString();
            }
        }

        if (ScoreScript.selectedDifficulty == "MEDIUM_1000-9999")
        {
            if (PlayerPrefs.GetInt("HardMedium") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("HardMedium").ToString();
            }
        }
        // FAST strings read keys ending in Fast, so FAST_1-99 reads EasyFast.
        if (ScoreScript.selectedDifficulty == "FAST_1-99")
        {
            if (PlayerPrefs.GetInt("EasyFast") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("EasyFast").ToString();
            }
        }

        if (ScoreScript.selectedDifficulty == "FAST_100-999")
        {
            if (PlayerPrefs.GetInt("MediumFast") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("MediumFast").ToString();
            }
        }

        if (ScoreScript.selectedDifficulty == "FAST_1000-9999")
        {
            if (PlayerPrefs.GetInt("HardFast") == PlayerPrefs.GetInt("firstTime"))
            {
                GetComponent<TextMesh>().text = 0.ToString();
            }
            else
            {
                GetComponent<TextMesh>().text = PlayerPrefs.GetInt("HardFast").ToString();
            }
        }
    }
}
