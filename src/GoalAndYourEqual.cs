/*
 * Each frame, compares the texts of the two numbers as strings and, when they match, opens the
 * difficulty help and tutorial panels and hides the skip button.
 */
using UnityEngine;

public class GoalAndYourEqual : MonoBehaviour
{

    public GameObject yourNumber;

    public GameObject goalNumber;

    public GameObject difficultyPanelHelp;

    public GameObject tutorialPanel;

    public GameObject skipButton;

    void Update()
    {
        if(yourNumber.GetComponent<TextMesh>().text == goalNumber.GetComponent<TextMesh>().text)
        {
            difficultyPanelHelp.SetActive(true);

            tutorialPanel.SetActive(true);

            skipButton.SetActive(false);

        }
    }
}
