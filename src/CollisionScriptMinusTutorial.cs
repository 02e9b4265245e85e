/*
 * Runs the minus lane of the tutorial. Each frame it pins the object to the minus lane's x and
 * lets a tap toggle the lane into a trash can. It then picks the sprite, tag and child visibility
 * from the four shared static trash-can flags, and plays a shrink-and-grow pulse while collided is
 * set. When a falling number enters its trigger, it subtracts that number from the current value,
 * adjusts the shared tutorial score and opens hint or help panels. In trash-can mode it discards
 * the number for a penalty instead. The tag written in Update is what the trigger handler checks
 * to choose between these paths.
 */
using UnityEngine;

public class CollisionScriptMinusTutorial : MonoBehaviour
{

    public GameObject curentNumberText;

    public GameObject targetNumberText;

    public GameObject difficultyPanelHelp;

    public GameObject minusSympolPanel;

    public GameObject tutorialPanel;

    Vector3 tempPosition;

    public Sprite trashCan;

    public Sprite white;

    RaycastHit2D hit;

    /// <summary>
    /// Shared with the other lane scripts, which clear it when their own lane becomes the trash
    /// can; true turns this lane into the trash can.
    /// </summary>
    public static bool minusTrashCan = false;

    public GameObject recycleSound;

    /// <summary>
    /// Set by either trigger path to start the pulse in Update, which clears it once the scale is
    /// back at 0.6.
    /// </summary>
    public bool collided; 

    /// <summary>
    /// Pulse phase: 0 while shrinking, 1 while growing back.
    /// </summary>
    int n;

    /// <summary>
    /// Counts how often the minus hint panel has been shown; being static, the count is shared by
    /// every instance.
    /// </summary>
    public static int minusMessage;

    /// <summary>
    /// True when the pulse comes from a trash-can discard, so the current-number text is left
    /// unscaled.
    /// </summary>
    bool animateTrashCan;

    void Update()
    {
        // Keeps x fixed at the minus lane position and leaves y unchanged.
        transform.position = new Vector2(LanePositions.minusLane.x, transform.position.y);

        // Taps are ignored while the tutorial panel is open, so the panels opened in
        // OnTriggerEnter2D also block lane toggling until they are closed.
        if (Input.touchCount > 0 && !tutorialPanel.activeInHierarchy)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase) //touch began
            {
                case TouchPhase.Began:
                    {
                        // A zero-direction raycast from the touch's world point returns the
                        // collider under the finger, if there is one.
                        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);

                        if (hit.collider != null)
                        {
                            if (hit.collider.gameObject == this.gameObject)
                            {
                                // A tap on this lane toggles trash-can mode; turning it on clears
                                // the other three lanes' flags, so only this lane stays flagged.
                                if (minusTrashCan == false)
                                {
                                    minusTrashCan = true;

                                    CollisionScriptPlusTutorial.plusTrashCan = false;

                                    CollisionScriptMultiplyTutorial.multiplyTrashCan = false;

                                    CollisionScriptDivideTutorial.divideTrashCan = false;

                                }

                                else
                                {
                                    minusTrashCan = false;
                                }
                            }

                        }

                        break;
                    }
            }
        }

        // Because && binds tighter than ||, this runs when the minus and plus flags are both
        // false, or when the multiply flag is false, or when the divide flag is false. The next
        // block runs after it, so a true minusTrashCan still ends the frame with the trash-can
        // look.
        if (minusTrashCan == false && CollisionScriptPlusTutorial.plusTrashCan == false || CollisionScriptMultiplyTutorial.multiplyTrashCan == false || CollisionScriptDivideTutorial.divideTrashCan == false)
        {
            GetComponent<SpriteRenderer>().sprite = white;

            transform.GetChild(0).gameObject.SetActive(true);

            // OnTriggerEnter2D reads this tag to choose between arithmetic and discarding.
            gameObject.tag = "Untagged";
        }

        if (minusTrashCan == true)
        {
            GetComponent<SpriteRenderer>().sprite = trashCan;

            transform.GetChild(0).gameObject.SetActive(false);

            gameObject.tag = "trashCan";
        }

        if (collided)
        {
            // Each frame x and y shrink by 0.04. From 0.6 that reaches 0.2 after about ten frames,
            // and the grow phase below starts in that same frame.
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

                // Growing back takes about ten more frames. The scale is then snapped to exactly
                // 0.6, so float drift does not build up from one pulse to the next.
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

        // Only one of the two blocks runs per call: this one needs the tag not to be trashCan, the
        // later one needs it to be trashCan. Objects named Plus or Multiply skip the arithmetic
        // path.
        if (col.gameObject.name != "Plus" && col.gameObject.name != "Multiply")
        {
            if (col.gameObject.name.Contains("TextNumberTutorial") && gameObject.tag != "trashCan")
            {
                collided = true;

                if (PlayerPrefs.GetString("SoundOn/Off") == "on")
                {
                    GetComponent<AudioSource>().Play();
                }

                // int.Parse throws for text that is not a whole number, which ends the handler
                // after collided is set and the sound has played.
                int colliderTextNumber = int.Parse(col.GetComponent<TextMesh>().text);

                int currentTextNumber = int.Parse(curentNumberText.GetComponent<TextMesh>().text);

                // A subtraction that hits the target is not applied. Instead the help panels open
                // and the number is left in place; for example, current 12 and falling 5 with
                // target 7 land here.
                if (currentTextNumber - colliderTextNumber != int.Parse(targetNumberText.GetComponent<TextMesh>().text))
                {
                    // Zero or negative results are clamped. For example, current 3 minus 5 gives
                    // -2, so the score drops by 5 (never below 0) and the current value becomes 0.
                    if (currentTextNumber - colliderTextNumber <= 0)
                    {
                        //activate panel

                        if (minusMessage < 2)
                        {
                            // The minus hint opens only while minusMessage is below 2, and each
                            // showing raises it by one.
                            minusSympolPanel.SetActive(true);

                            tutorialPanel.SetActive(true);

                            AnimateTutorialTrashCan.speedUpOn = false;

                            TutorialScript.stopTimeBool = 1;

                            minusMessage++;
                        }

                        if (ScoreScriptTutorial.score >= 5)
                        {
                            ScoreScriptTutorial.score -= 5;
                        }

                        else
                        {
                            ScoreScriptTutorial.score = 0;
                        }

                        curentNumberText.GetComponent<TextMesh>().text = 0.ToString();

                        // The falling number's parent is destroyed, not the collider's own object.
                        Destroy(col.gameObject.transform.parent.gameObject);
                    }

                    else
                    {

                        if (minusMessage < 2)
                        {
                            minusSympolPanel.SetActive(true);

                            tutorialPanel.SetActive(true);

                            AnimateTutorialTrashCan.speedUpOn = false;

                            TutorialScript.stopTimeBool = 1;

                            minusMessage++;
                        }

                        // A positive, off-target result earns 5. For example, current 12, falling
                        // 5 and target 20 give 7, so the score rises by 5 and the display shows 7.
                        ScoreScriptTutorial.score += 5;

                        currentTextNumber -= colliderTextNumber;

                        curentNumberText.GetComponent<TextMesh>().text = currentTextNumber.ToString();

                        Destroy(col.gameObject.transform.parent.gameObject);
                    }

                }

                else
                {
                    difficultyPanelHelp.SetActive(true);

                    tutorialPanel.SetActive(true);

                    // On a target hit the minus hint is hidden, so only the difficulty help shows.
                    minusSympolPanel.SetActive(false);

                    AnimateTutorialTrashCan.speedUpOn = false;

                    TutorialScript.stopTimeBool = 1;
                }

            }
        }

        //destroy number when it collides with trash bin
        if (gameObject.tag == "trashCan" && col.gameObject.name.Contains("TextNumber"))
        {
            // Trash-can mode matches any name containing TextNumber, not only tutorial numbers,
            // and costs 5 points, floored at zero.
            if (ScoreScriptTutorial.score >= 5)
            {
                ScoreScriptTutorial.score -= 5;
            }

            else
            {
                ScoreScriptTutorial.score = 0;
            }

            collided = true;

            // With this flag the pulse scales only this lane, not the current-number text.
            animateTrashCan = true;

            if (PlayerPrefs.GetString("SoundOn/Off") == "on")
            {
                recycleSound.GetComponent<AudioSource>().Play();
            }

            Destroy(col.gameObject.transform.parent.gameObject);
        }
     }
}
