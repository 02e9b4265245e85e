using UnityEngine;

/// <summary>
/// Steps through three help pages on the difficulty panel, each with its own text and OK button.
/// </summary>
public class DifficultySelectHelp : MonoBehaviour
{

    public GameObject easyButton;

    public GameObject mediumButton;

    public GameObject hardButton;

    public GameObject okButton1;

    public GameObject okButton2;

    public GameObject okButton3;

    public GameObject imageText1;

    public GameObject imageText2;

    public GameObject imageText3;

    public void TutorialOver1()
    {
        imageText1.SetActive(false);

        okButton1.SetActive(false);

        okButton2.SetActive(true);

        imageText2.SetActive(true);

    }

    /// <summary>
    /// The difficulty buttons are hidden before the last page appears.
    /// </summary>
    public void TutorialOver2()
    {
        easyButton.SetActive(false);

        mediumButton.SetActive(false);

        hardButton.SetActive(false);

        imageText2.SetActive(false);

        okButton2.SetActive(false);

        okButton3.SetActive(true);

        imageText3.SetActive(true);
    }

    /// <summary>
    /// Returns to page one, with the difficulty buttons back, and hides the panel, so it starts
    /// from the first page the next time it is shown.
    /// </summary>
    public void ResetDifficultyMenu()
    {
        easyButton.SetActive(true);

        mediumButton.SetActive(true);

        hardButton.SetActive(true);

        imageText1.SetActive(true);

        okButton1.SetActive(true);

        okButton2.SetActive(false);

        imageText2.SetActive(false);

        gameObject.SetActive(false);

        okButton3.SetActive(false);

        imageText3.SetActive(false);
    } 
}
