/*
 * Runs the multiply lane of the tutorial. Update pins the object to the multiply lane's x, toggles
 * trash-can mode on a tap, applies the trash-can or normal look from the four shared static flags,
 * and runs a shrink-and-grow pulse while collided is true. The trigger handler multiplies the
 * current value by a falling number and scores the result against a ceiling that depends on
 * DifficultyLevelScript.difficultyLevel. It caps the displayed value at 9999 and shows a hint
 * panel at most twice. When the lane is tagged as a trash can, entering numbers are discarded for
 * a 10-point penalty instead.
 */
using UnityEngine;

public class CollisionScriptMultiplyTutorial : MonoBehaviour
{

    public GameObject curentNumberText;
    public GameObject targetNumberText;

    public GameObject difficultyPanelHelp;

    public GameObject multiplySympolPanel;

    public GameObject tutorialPanel;

    Vector3 tempPosition;

    public Sprite trashCan;

    public Sprite white;

    RaycastHit2D hit;

    /// <summary>
    /// Shared trash-can flag for this lane; the other lane scripts clear it when they take over
    /// trash-can mode.
    /// </summary>
    public static bool multiplyTrashCan = false;

    public GameObject recycleSound;

    public bool collided;

    /// <summary>
    /// Pulse phase: 0 shrinking, 1 growing.
    /// </summary>
    int n;

    /// <summary>
    /// Static, so every instance shares the count of multiply hints shown.
    /// </summary>
    public static int multiplyMessage;

    /// <summary>
    /// Marks a discard pulse, during which the current-number text keeps its size.
    /// </summary>
    bool animateTrashCan;

    void Update()
    {
        transform.position = new Vector2(LanePositions.multiplyLane.x, transform.position.y);



        // Lane taps are ignored while the tutorial panel is open, including when the trigger
        // handler has just opened it.
        if (Input.touchCount > 0 && !tutorialPanel.activeInHierarchy)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase) //touch began
            {
                case TouchPhase.Began:
                    {
                        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);

                        if (hit.collider != null)
                        {
                            if (hit.collider.gameObject == this.gameObject)
                            {
                                // Turning trash-can mode on here clears the plus, minus and divide
                                // flags; tapping again turns it off.
                                if (multiplyTrashCan == false)
                                {
                                    multiplyTrashCan = true;

                                    CollisionScriptPlusTutorial.plusTrashCan = false;

                                    CollisionScriptMinusTutorial.minusTrashCan = false;

                                    CollisionScriptDivideTutorial.divideTrashCan = false;
                                }

                                else
                                {
                                    multiplyTrashCan = false;
                                }
                            }

                        }

                        break;
                    }
            }
        }

        // && binds tighter than ||, so this runs when the multiply and plus flags are both false,
        // or when minus is false, or when divide is false. The block below runs afterwards and
        // overrides it whenever multiplyTrashCan is true.
        if (multiplyTrashCan == false && CollisionScriptPlusTutorial.plusTrashCan == false || CollisionScriptMinusTutorial.minusTrashCan == false || CollisionScriptDivideTutorial.divideTrashCan == false)
        {
            GetComponent<SpriteRenderer>().sprite = white;

            transform.GetChild(0).gameObject.SetActive(true);

            gameObject.tag = "Untagged";
        }

        if (multiplyTrashCan == true)
        {
            GetComponent<SpriteRenderer>().sprite = trashCan;

            transform.GetChild(0).gameObject.SetActive(false);

            // This tag selects the discard path in OnTriggerEnter2D instead of the arithmetic
            // path.
            gameObject.tag = "trashCan";
        }

        if (collided)
        {
            // x and y drop 0.04 per frame; starting at 0.6 they reach 0.2 in about ten frames, and
            // growing starts in that same frame.
            if (n == 0)
            {
                transform.localScale -= new Vector3(0.04f, 0.04f, transform.localScale.z);

                if (!animateTrashCan)
                {
                    curentNumberText.transform.localScale -= new Vector3(0.04f, 0.04f, transform.localScale.z);
                }

                if (transform.localScale.x <= 0.2f)
                {
                    n++;
                }

            }

            if (n == 1)
            {
                transform.localScale += new Vector3(0.04f, 0.04f, transform.localScale.z);

                if (!animateTrashCan)
                {
                    curentNumberText.transform.localScale += new Vector3(0.04f, 0.04f, transform.localScale.z);
                }

                // After about ten frames of growth the scale is snapped to 0.6 and the pulse state
                // is cleared, ready for the next collision.
                if (transform.localScale.x >= 0.6f)
                {

                    transform.localScale = new Vector3(0.6f, 0.6f, 1); // resets the scale back to original one

                    curentNumberText.transform.localScale = new Vector3(0.6f, 0.6f, 1);

                    collided = false;

                    animateTrashCan = false;

                    n--;
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)  // detects if a number has collided with this game object
    {
        // Objects named Minus or Divide skip the arithmetic path. The arithmetic path needs the
        // tag not to be trashCan and the discard path below needs it to be trashCan, so at most
        // one of them runs per call.
        if (col.gameObject.name != "Minus" && col.gameObject.name != "Divide")
        {
            if (col.gameObject.name.Contains("TextNumberTutorial") && gameObject.tag != "trashCan")
            {
                collided = true;

                if (PlayerPrefs.GetString("SoundOn/Off") == "on")
                {
                    GetComponent<AudioSource>().Play();
                }

                // int.Parse throws on text that is not a whole number, leaving the handler after
                // the sound has played.
                int colliderTextNumber = int.Parse(col.GetComponent<TextMesh>().text);

                int currentTextNumber = int.Parse(curentNumberText.GetComponent<TextMesh>().text);

                // A product equal to the target is not applied; the help panels open and the
                // falling number stays.
                if (currentTextNumber * colliderTextNumber != int.Parse(targetNumberText.GetComponent<TextMesh>().text))
                {
                    
                    //activate panel

                    if (multiplyMessage < 2)
                    {
                        // The multiply hint shows only while multiplyMessage is below 2, and each
                        // showing counts toward that limit.
                        multiplySympolPanel.SetActive(true);

                        tutorialPanel.SetActive(true);

                        AnimateTutorialTrashCan.speedUpOn = false;

                        TutorialScript.stopTimeBool = 1;

                        multiplyMessage++;
                    }

                    //for score
                    if (DifficultyLevelScript.difficultyLevel == 1)
                    {
                        // At difficulty 1 a product of 99 or more costs 10 points, floored at 0. A
                        // smaller product that differs from the current value earns 10, so
                        // multiplying by 1 (or from 0) scores nothing. For example, 12 × 9 = 108
                        // costs 10.
                        if (currentTextNumber * colliderTextNumber >= 99)
                        {
                            if (ScoreScriptTutorial.score >= 10)
                            {
                                ScoreScriptTutorial.score -= 10;
                            }

                            else
                            {
                                ScoreScriptTutorial.score = 0;
                            }
                        }

                        else if (currentTextNumber * colliderTextNumber != currentTextNumber)
                        {
                            ScoreScriptTutorial.score += 10;
                        }
                    }

                    if (DifficultyLevelScript.difficultyLevel == 2)
                    {
                        // At difficulty 2 the ceiling is 999, so the same 12 × 9 = 108 earns 10
                        // here.
                        if (currentTextNumber * colliderTextNumber >= 999)
                        {
                            if (ScoreScriptTutorial.score >= 10)
                            {
                                ScoreScriptTutorial.score -= 10;
                            }

                            else
                            {
                                ScoreScriptTutorial.score = 0;
                            }
                        }

                        else if (currentTextNumber * colliderTextNumber != currentTextNumber)
                        {
                            ScoreScriptTutorial.score += 10;
                        }
                    }

                    if (DifficultyLevelScript.difficultyLevel == 3)
                    {
                        // At difficulty 3 the ceiling is 9999.
                        if (currentTextNumber * colliderTextNumber >= 9999)
                        {
                            if (ScoreScriptTutorial.score >= 10)
                            {
                                ScoreScriptTutorial.score -= 10;
                            }

                            else
                            {
                                ScoreScriptTutorial.score = 0;
                            }
                        }

                        else if (currentTextNumber * colliderTextNumber != currentTextNumber)
                        {
                            ScoreScriptTutorial.score += 10;
                        }
                    }

                    // The displayed value is capped at 9999 whatever the difficulty: 5000 × 3 =
                    // 15000 shows as 9999, although the score above has already been docked.
                    if (currentTextNumber * colliderTextNumber <= 9999)
                    {
                        currentTextNumber *= colliderTextNumber;

                        curentNumberText.GetComponent<TextMesh>().text = currentTextNumber.ToString();

                        // The falling number's parent object is what gets removed.
                        Destroy(col.gameObject.transform.parent.gameObject);
                    }

                    else
                    {
                        curentNumberText.GetComponent<TextMesh>().text = 9999.ToString();

                        Destroy(col.gameObject.transform.parent.gameObject);
                    }

                }

                else
                {
                    difficultyPanelHelp.SetActive(true);

                    tutorialPanel.SetActive(true);

                    // Hides the multiply hint so only the difficulty help appears on a target hit.
                    multiplySympolPanel.SetActive(false);

                    AnimateTutorialTrashCan.speedUpOn = false;

                    TutorialScript.stopTimeBool = 1;
                }

            }
        }

        //destroy number when it collides with trash bin
        if (gameObject.tag == "trashCan" && col.gameObject.name.Contains("TextNumber"))
        {
            // A discard matches any name containing TextNumber and costs 10 points, floored at
            // zero.
            if (ScoreScriptTutorial.score >= 10)
            {
                ScoreScriptTutorial.score -= 10;
            }

            else
            {
                ScoreScriptTutorial.score = 0;
            }

            collided = true;

            // Makes the pulse skip scaling the current-number text.
            animateTrashCan = true;

            if (PlayerPrefs.GetString("SoundOn/Off") == "on")
            {
                recycleSound.GetComponent<AudioSource>().Play();
            }

            Destroy(col.gameObject.transform.parent.gameObject);
        }
    }
}
