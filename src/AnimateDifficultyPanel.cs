/*
 * Drives the difficulty menu: the panel slides between a spot above the screen and its placed
 * position. Range buttons slide from the horizontal center, and speed buttons from off the right
 * edge, back to their placed positions. Choosing a range enlarges that button, shrinks the others
 * and grows the speed buttons in. Public methods only raise static flags, and Update runs each
 * raised animation and clears its flag when done. One move counter is shared by the panel and
 * range animations, and move2 times only the speed buttons' growth. If two flagged animations run
 * in the same frame, each adds its step to move and both end sooner.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateDifficultyPanel : MonoBehaviour
{

    public GameObject difficultyPanel;

    public GameObject getOurAds;

    /// <summary>
    /// Both positions are filled in Start, which overwrites whatever the inspector holds.
    /// </summary>
    public Vector3 flyUpPosition;
    public Vector3 startPosition;

    public static bool flyUp = false;
    public static bool flyDown;

    public static bool backToMainMenu;

    public GameObject easyRange;
    public GameObject mediumRange;
    public GameObject hardRange;

    public GameObject slowSpeed;
    public GameObject mediumSpeed;
    public GameObject fastSpeed;

    /// <summary>
    /// The placed layout is captured in Start before the buttons are moved away, and animate lerps
    /// back to these positions.
    /// </summary>
    public Vector3 easyRangeStartPosition;
    public Vector3 mediumRangeStartPosition;
    public Vector3 hardRangeStartPosition;

    public Vector3 slowSpeedStartPosition;
    public Vector3 mediumSpeedStartPosition;
    public Vector3 fastSpeedStartPosition;

    /// <summary>
    /// Off-screen starting spots to the right, with x at twice the screen width and each button
    /// keeping its own y.
    /// </summary>
    public Vector3 slowSpeedTempPosition;
    public Vector3 mediumSpeedTempPosition;
    public Vector3 fastSpeedTempPosition;

    /// <summary>
    /// Raised by EasyRange, MediumRange or HardRange to slide all six buttons into place. Each one
    /// runs animate until move reaches 1.
    /// </summary>
    public static bool easyRangeButton = false;
    public static bool mediumRangeButton = false;
    public static bool hardRangeButton = false;

    /// <summary>
    /// Selection flags. Each ButtonPressed method sets one and clears the other two, and the
    /// matching Update branch scales the range buttons and images to mark that choice.
    /// </summary>
    public static bool easyRangeButtonPressed = false;
    public static bool mediumRangeButtonPressed = false;
    public static bool hardRangeButtonPressed = false;

    public GameObject mainMenu;

    public static bool reset;

    public GameObject easyImage;
    public GameObject mediumImage;
    public GameObject hardImage;

    public float move;
    public float move2;

    /// <summary>
    /// Scale targets: the chosen range button goes to bigger and the others to smaller. The chosen
    /// range's image goes to smallerImage.
    /// </summary>
    public Vector3 smallerr = new Vector3(0.6f, 0.6f, 0.6f);
    public Vector3 smaller = new Vector3(0.8f, 0.8f, 0.8f);
    public Vector3 smallerImage = new Vector3(0.9f, 0.9f, 0.9f);
    public Vector3 bigger = new Vector3(1, 1, 1);

    // Use this for initialization
    void Start()
    {
        // Positions must be read before anything below moves the buttons, because these become the
        // targets animate returns to.
        easyRangeStartPosition = easyRange.transform.position;
        mediumRangeStartPosition = mediumRange.transform.position;
        hardRangeStartPosition = hardRange.transform.position;

        slowSpeedStartPosition = slowSpeed.transform.position;
        mediumSpeedStartPosition = mediumSpeed.transform.position;
        fastSpeedStartPosition = fastSpeed.transform.position;


        // An off-screen spot above the top; for example, a height of 1080 gives 1080 + 720 = 1800.
        // The panel is parked there at once.
        flyUpPosition = new Vector3(difficultyPanel.transform.position.x, Screen.height + Screen.height / 1.5F, 0);
        startPosition = difficultyPanel.transform.position;

        difficultyPanel.transform.position = flyUpPosition;

        // Only x changes, so each speed button later slides straight back horizontally to its
        // placed spot.
        slowSpeedTempPosition = new Vector3(Screen.width *2, slowSpeed.transform.position.y, 0);
        mediumSpeedTempPosition = new Vector3(Screen.width *2, mediumSpeed.transform.position.y, 0);
        fastSpeedTempPosition = new Vector3(Screen.width * 2, fastSpeed.transform.position.y, 0);

        // Screen.width / 2 is integer division, so a width of 1081 centers at 540.
        easyRange.transform.position = new Vector3(Screen.width /2, easyRange.transform.position.y, 0);
        mediumRange.transform.position = new Vector3(Screen.width /2, mediumRange.transform.position.y, 0);
        hardRange.transform.position = new Vector3(Screen.width /2, hardRange.transform.position.y, 0);

        slowSpeed.transform.position = slowSpeedTempPosition;
        mediumSpeed.transform.position = mediumSpeedTempPosition;
        fastSpeed.transform.position = fastSpeedTempPosition;
    }

    // Update is called once per frame
    void Update()
    {
      
        // Slides the panel down to its placed spot. The easing comes from lerping from the current
        // position with a rising t. Because Vector3.Lerp clamps t, the panel lands exactly on
        // startPosition once move reaches 1.
        if (flyDown)
        {
            move = move + 3 * Time.deltaTime;
            difficultyPanel.transform.position = Vector3.Lerp(difficultyPanel.transform.position, startPosition, move);
            if (move >= 1)
            {
                flyDown = false;
                // New backgrounds are picked only once, at the end of the fly-down, through the
                // RandomBackground component on this same object.
                GetComponent<RandomBackground>().randomBackground1();
                GetComponent<RandomBackground>().randomBackground2();
                move = 0;
            }
        }

        if (flyUp)
        {
            // Called on every frame of the fly-up, not just once.
            getOurAds.GetComponent<GetDataFromXml>().loadAdAgain();
            move = move + 3 * Time.deltaTime;
            difficultyPanel.transform.position = Vector3.Lerp(difficultyPanel.transform.position, flyUpPosition, move);
            if (move >= 1)
            {
                flyUp = false;
                move = 0;
            }
        }


        // Each range flag reruns the full slide-in of all six buttons, whichever range was chosen.
        if (easyRangeButton)
        {
            move = move + 3 * Time.deltaTime;
            animate();

            if (move >= 1)
            {
                easyRangeButton = false;
                move = 0;
            }
        }

        // move2 grows at 2 per second, so the speed buttons take about half a second to grow back
        // from 0.8, while move reaches 1 in about a third. The branch stays active until both pass
        // 1. Meanwhile move runs past 1, which the clamped Lerp treats as 1.
        if (easyRangeButtonPressed)
        {
            Debug.Log("easyRangeButtonPressed");
            move = move + 3 * Time.deltaTime;
            move2 = move2 + 2* Time.deltaTime;
            easyRange.transform.localScale = Vector2.Lerp(easyRange.transform.localScale, bigger, move);
            mediumRange.transform.localScale = Vector2.Lerp(mediumRange.transform.localScale, smaller, move);
            hardRange.transform.localScale = Vector2.Lerp(hardRange.transform.localScale, smaller, move);

            // The images are set at once rather than animated: the chosen one to 0.9 and the
            // others to 1.
            easyImage.transform.localScale = smallerImage;
            mediumImage.transform.localScale = bigger;
            hardImage.transform.localScale = bigger;

            slowSpeed.transform.localScale = Vector3.Lerp(slowSpeed.transform.localScale, bigger, move2);
            mediumSpeed.transform.localScale = Vector3.Lerp(mediumSpeed.transform.localScale, bigger, move2);
            fastSpeed.transform.localScale = Vector3.Lerp(fastSpeed.transform.localScale, bigger, move2);
            
            

            if (move >= 1 && move2 >= 1)
            {
                // When both counters finish, the end state is written directly as full three-axis
                // scales.
                easyRange.transform.localScale = bigger;
                mediumRange.transform.localScale = smaller;
                hardRange.transform.localScale = smaller;

                easyRangeButtonPressed = false;
                move = 0;
                move2 = 0;
            }
        }

        if (mediumRangeButton)
        {
            move = move + 3 * Time.deltaTime;
            animate();

            if (move >= 1)
            {
                mediumRangeButton = false;
                move = 0;
            }
        }

        // Same steps as the easy branch, with medium as the chosen range.
        if (mediumRangeButtonPressed)
        {
            Debug.Log("mediumRangeButtonPressed");
            move = move + 3 * Time.deltaTime;
            move2 = move2 + 2* Time.deltaTime;
            easyRange.transform.localScale = Vector2.Lerp(easyRange.transform.localScale, smaller, move);
            mediumRange.transform.localScale = Vector2.Lerp(mediumRange.transform.localScale, bigger, move);
            hardRange.transform.localScale = Vector2.Lerp(hardRange.transform.localScale, smaller, move);

            easyImage.transform.localScale = bigger;
            mediumImage.transform.localScale = smallerImage;
            hardImage.transform.localScale = bigger;

            slowSpeed.transform.localScale = Vector3.Lerp(slowSpeed.transform.localScale, bigger, move2);
            mediumSpeed.transform.localScale = Vector3.Lerp(mediumSpeed.transform.localScale, bigger, move2);
            fastSpeed.transform.localScale = Vector3.Lerp(fastSpeed.transform.localScale, bigger, move2);


            if (move >= 1 && move2 >= 1)
            {
                easyRange.transform.localScale = smaller;
                mediumRange.transform.localScale = bigger;
                hardRange.transform.localScale = smaller;

                mediumRangeButtonPressed = false;
                move = 0;
                move2 = 0;
            }
        }

        if (hardRangeButton)
        {
            move = move + 3 * Time.deltaTime;
            animate();

            if (move >= 1)
            {
                hardRangeButton = false;
                move = 0;
            }
        }

        // Same steps as the easy branch, with hard as the chosen range.
        if (hardRangeButtonPressed)
        {
            Debug.Log("hardRangeButtonPressed");
            move = move + 3 * Time.deltaTime;
            move2 = move2 + 2*Time.deltaTime;
            easyRange.transform.localScale = Vector2.Lerp(easyRange.transform.localScale, smaller, move);
            mediumRange.transform.localScale = Vector2.Lerp(mediumRange.transform.localScale, smaller, move);
            hardRange.transform.localScale = Vector2.Lerp(hardRange.transform.localScale, bigger, move);

            easyImage.transform.localScale = bigger;
            mediumImage.transform.localScale = bigger;
            hardImage.transform.localScale = smallerImage;

            slowSpeed.transform.localScale = Vector3.Lerp(slowSpeed.transform.localScale, bigger, move2);
            mediumSpeed.transform.localScale = Vector3.Lerp(mediumSpeed.transform.localScale, bigger, move2);
            fastSpeed.transform.localScale = Vector3.Lerp(fastSpeed.transform.localScale, bigger, move2);


            if (move >= 1 && move2 >= 1)
            {
                easyRange.transform.localScale = smaller;
                mediumRange.transform.localScale = smaller;
                hardRange.transform.localScale = bigger;

                hardRangeButtonPressed = false;
                move = 0;
                move2 = 0;
            }
        }
    }


    public void FlyUp()
    {
        flyUp = true;
    }

    /// <summary>
    /// Stops the fly-up wherever the panel is, without resetting move.
    /// </summary>
    public void FlyUpFalse()
    {
        flyUp = false;
    }

    public void FlyDown()
    {
        flyDown = true;
    }

    public void EasyRange()
    {
        easyRangeButton = true;
    }

    public void MediumRange()
    {
        mediumRangeButton = true;
    }

    public void HardRange()
    {
        hardRangeButton = true;
    }

    /// <summary>
    /// Selects easy: raises its flag, clears the other two and shrinks all speed buttons to 0.8 so
    /// they can grow back. It restarts move2 but leaves move as it is.
    /// </summary>
    public void EasyButtonPressed()
    {
        easyRangeButtonPressed = true;
        mediumRangeButtonPressed = false;
        hardRangeButtonPressed = false;

        slowSpeed.transform.localScale = smaller;
        mediumSpeed.transform.localScale = smaller;
        fastSpeed.transform.localScale = smaller;

        move2 = 0;
    }

    public void MediumButtonPressed()
    {
        mediumRangeButtonPressed = true;
        easyRangeButtonPressed = false;
        hardRangeButtonPressed = false;

        slowSpeed.transform.localScale = smaller;
        mediumSpeed.transform.localScale = smaller;
        fastSpeed.transform.localScale = smaller;

        move2 = 0;
    }

    public void HardButtonPressed()
    {
        hardRangeButtonPressed = true;
        easyRangeButtonPressed = false;
        mediumRangeButtonPressed = false;

        slowSpeed.transform.localScale = smaller;
        mediumSpeed.transform.localScale = smaller;
        fastSpeed.transform.localScale = smaller;

        move2 = 0;

    }

    /// <summary>
    /// Moves all six buttons one step toward their recorded positions, using the shared move value
    /// as t. The caller advances move and decides when to stop.
    /// </summary>
    void animate()
    {
        easyRange.transform.position = Vector3.Lerp(easyRange.transform.position, easyRangeStartPosition, move);
        mediumRange.transform.position = Vector3.Lerp(mediumRange.transform.position, mediumRangeStartPosition, move);
        hardRange.transform.position = Vector3.Lerp(hardRange.transform.position, hardRangeStartPosition, move);

        slowSpeed.transform.position = Vector3.Lerp(slowSpeed.transform.position, slowSpeedStartPosition, move);
        mediumSpeed.transform.position = Vector3.Lerp(mediumSpeed.transform.position, mediumSpeedStartPosition, move);
        fastSpeed.transform.position = Vector3.Lerp(fastSpeed.transform.position, fastSpeedStartPosition, move);
    }

    /// <summary>
    /// Snaps the panel above the screen without animating, leaving flyUp and flyDown as they are.
    /// </summary>
    public void ResetDifficultyPanel()
    {
        difficultyPanel.transform.position = flyUpPosition;
    }

    /// <summary>
    /// Restores the layout Start created: speed buttons off the right edge, range buttons centered,
    /// every range flag cleared, and range buttons and images at scale 1.
    /// </summary>
    public void Reset()
    {
        slowSpeed.transform.position = new Vector3(Screen.width * 2, slowSpeed.transform.position.y, 0);
        mediumSpeed.transform.position = new Vector3(Screen.width * 2, mediumSpeed.transform.position.y, 0);
        fastSpeed.transform.position = new Vector3(Screen.width * 2, fastSpeed.transform.position.y, 0);

        easyRange.transform.position = new Vector3(Screen.width / 2, easyRange.transform.position.y, 0);
        mediumRange.transform.position = new Vector3(Screen.width / 2, mediumRange.transform.position.y, 0);
        hardRange.transform.position = new Vector3(Screen.width / 2, hardRange.transform.position.y, 0);

        easyRangeButton = false;
        mediumRangeButton = false;
        hardRangeButton = false;

        easyRangeButtonPressed = false;
        mediumRangeButtonPressed = false;
        hardRangeButtonPressed = false;

        easyRange.transform.localScale = bigger;
        mediumRange.transform.localScale = bigger;
        hardRange.transform.localScale = bigger;

        easyImage.transform.localScale = bigger;
        mediumImage.transform.localScale = bigger;
        hardImage.transform.localScale = bigger;
    }
}
