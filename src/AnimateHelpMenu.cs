/*
 * Runs a tutorial overlay. Start spreads the lanes, operator canvases, arrows and sample numbers
 * across four equal screen columns, parks the help panel off screen to the right and shrinks the
 * bubbles to nothing. Update then plays a chain of timed steps driven by public static flags: the
 * panel slides in, bubble one grows, and each bubble's pop-out step shrinks it and starts the next
 * bubble's pop-in, with a text swap inside bubble three. Every step advances the single move
 * field, so the steps are meant to run one at a time. While the panel is up and no game is
 * running, a touch can unlock dragging of tagged numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateHelpMenu : MonoBehaviour
{
	public GameObject helpPanel;
	public  GameObject mainMenu;

	/// <summary>
	/// Public static, so these and the bubble flags below are shared by every instance and can be
	/// raised from other classes as well as by FlyIn and FlyOut.
	/// </summary>
	public static bool flyIn=false;
	public static bool flyOut;

	public Vector3 flyOutPosition;
	public Vector3 helpPanelStartPosition;
	/// <summary>
	/// Shared progress value for every animation step in Update. It grows by 3 per second, so each
	/// step lasts about a third of a second, and most steps reset it to 0 when they finish.
	/// </summary>
	public float move;

	public GameObject bubble1,bubble2,bubble3,bubble4;
	public GameObject transparentImage;
	public GameObject lane1, lane2, lane3;
	public GameObject number8, number2, number6, number999, number9,number4;
	public GameObject arrow1, arrow2, arrow3, arrow4;
	public GameObject buttonSound;
	public GameObject buble3Text;

	public GameObject calculateNumber8;
	public GameObject calculateNumber4;
	public GameObject calculateNumber3;
	public GameObject calculateNumber12;
	
	/// <summary>
	/// Zero x and y hide an object while keeping z scale at 1. bigger, biggerText and biggerNumber
	/// are the shown sizes for the bubbles, bubble three's text and number999.
	/// </summary>
	Vector3 smaller=new Vector3(0,0,1);
	Vector3 bigger=new Vector3(1f,1f,1);
	Vector3 biggerText=new Vector3(0.7f,0.7f,1);
	Vector3 biggerNumber=new Vector3(0.8f,0.8f,1);

	Vector3 plusCanvasPosition;
	Vector3 minusCanvasPosition;
	Vector3 multiplyCanvasPosition;
	Vector3 divideCanvasPosition;
	public GameObject plusCanvas;
	public GameObject minusCanvas;
	public GameObject multiplyCanvas;
	public GameObject divideCanvas;

	public static bool firstBublePopIn;
	public static bool firstBublePopOut;
	public static bool secondBublePopIn;
	public static bool secondBublePopOut;
	public static bool thirdBublePopIn;
	public static bool thirdBublePopOut;
	public static bool fourthBublePopIn;
	public static bool fourthBublePopOut;
	public static bool animateHelpMenu;
	/// <summary>
	/// The Once flags are only written in this class. Each is true once a bubble has fully grown
	/// and false after it shrinks, except fourthBubleOnce, which marks the end of the bubble-three
	/// text swap, and fifthBubleOnce, which marks the fourth bubble being shown.
	/// </summary>
	public static bool firstBubbleOnce;
	public static bool secondBubbleOnce;
	public static bool thirdBubbleOnce;
	public static bool fourthBubleOnce;
	public static bool fifthBubleOnce;
	public static bool textPopOut;
	public static bool textPopIn;

	RaycastHit2D hit;

	void Start()
	{
		
		// Screen.width is an int, so the divisions truncate. At 1080 pixels the lanes land at 270,
		// 540 and 810, lane3 being half the width plus lane1's x.
		lane1.transform.position = new Vector3(Screen.width/4, lane1.transform.position.y,0);
		lane2.transform.position = new Vector3(Screen.width/2, lane2.transform.position.y, 0);
		lane3.transform.position = new Vector3(Screen.width/2+lane1.transform.position.x, lane3.transform.position.y, 0);

		// Four columns, each Screen.width/4 wide, centred at the odd eighths: at 1080 pixels x is
		// 135, 405, 675 and 945. Only x changes; each object keeps its y.
		plusCanvasPosition = new Vector3(Screen.width/8, plusCanvas.transform.position.y,0);
		minusCanvasPosition = new Vector3(plusCanvasPosition.x+((Screen.width/8)*2), minusCanvas.transform.position.y, 0);
		multiplyCanvasPosition = new Vector3(minusCanvasPosition.x+((Screen.width/8)*2), multiplyCanvas.transform.position.y, 0);
		divideCanvasPosition = new Vector3(multiplyCanvasPosition.x+((Screen.width/8)*2), divideCanvas.transform.position.y, 0);
		plusCanvas.transform.position = plusCanvasPosition;
		minusCanvas.transform.position = minusCanvasPosition;
		multiplyCanvas.transform.position = multiplyCanvasPosition;
		divideCanvas.transform.position = divideCanvasPosition;

		// Arrows and sample numbers are lined up on the centre of the operator column they belong
		// to.
		arrow1.transform.position = new Vector3(plusCanvas.transform.position.x, arrow1.transform.position.y, 0);
		arrow2.transform.position = new Vector3(minusCanvas.transform.position.x, arrow2.transform.position.y, 0);
		arrow3.transform.position = new Vector3(multiplyCanvas.transform.position.x, arrow3.transform.position.y, 0);
		arrow4.transform.position = new Vector3(divideCanvas.transform.position.x, arrow4.transform.position.y, 0);

		calculateNumber8.transform.position = new Vector3(plusCanvas.transform.position.x,
			calculateNumber8.transform.position.y, 0);
		calculateNumber3.transform.position = new Vector3(divideCanvas.transform.position.x,
			calculateNumber3.transform.position.y, 0);
		calculateNumber4.transform.position = new Vector3(minusCanvas.transform.position.x,
			calculateNumber4.transform.position.y, 0);
		calculateNumber12.transform.position = new Vector3(multiplyCanvas.transform.position.x,
			calculateNumber12.transform.position.y, 0);

		number8.transform.position = new Vector3(plusCanvas.transform.position.x, number8.transform.position.y, 0);
		number6.transform.position = new Vector3(plusCanvas.transform.position.x, number6.transform.position.y, 0);

		number2.transform.position = new Vector3(divideCanvas.transform.position.x, number2.transform.position.y, 0);

		number9.transform.position = new Vector3(minusCanvas.transform.position.x, number9.transform.position.y, 0);
		number4.transform.position = new Vector3(multiplyCanvas.transform.position.x, number4.transform.position.y, 0);



		// Parks the panel two screen widths to the right and remembers its scene position, which
		// the flyIn step slides it back to.
		flyOutPosition = new Vector3((Screen.width*2), helpPanel.transform.position.y,0);
		helpPanelStartPosition = helpPanel.transform.position;
		helpPanel.transform.position = flyOutPosition;

		bubble1.transform.localScale = smaller;
		bubble2.transform.localScale = smaller;
		bubble3.transform.localScale = smaller;
		bubble4.transform.localScale = smaller;

		number999.transform.localScale = smaller;
	}

	void Update()
	{
		// Lerp starts from the current position each frame while t rises, so the slide eases out.
		// Lerp clamps t, so once move reaches 1 the panel sits exactly on the target.
		if (flyIn)
		{
			move += 3*Time.deltaTime;
			helpPanel.transform.position = Vector3.Lerp(helpPanel.transform.position, helpPanelStartPosition, move);
			
			if (move >= 1.0f)
			{
				// Arriving enables touch handling and starts the bubble chain with bubble one.
				flyIn = false;
                move = 0.0f;
                animateHelpMenu = true;
                firstBublePopIn = true;
            }
		}
		if (flyOut)
		{
			move += 3*Time.deltaTime;
			helpPanel.transform.position = Vector3.Lerp(helpPanel.transform.position, flyOutPosition, move);

			if (move >= 1.0f)
			{
				move = 0.0f;
				animateHelpMenu=false;
				flyOut = false;
				
			}
		}

        // Each pop-in grows a bubble to full size and stops. The matching pop-out flag is never
        // set true in this class; once raised from outside, it shrinks the bubble and then starts
        // the next bubble's pop-in.
        if (firstBublePopIn)
        {
            Debug.Log("firstBublePopIn");
            move += 3f * Time.deltaTime;
            bubble1.transform.localScale = Vector3.Lerp(bubble1.transform.localScale, bigger, move);

            if (move >= 1f)
            {
                move = 0;
                firstBublePopIn = false;
                firstBubbleOnce = true;
            }
        }

        if (firstBublePopOut)
        {
            Debug.Log("firstBublePopOut");
            move += 3f * Time.deltaTime;
            bubble1.transform.localScale = Vector3.Lerp(bubble1.transform.localScale, smaller, move);

            if (move >= 1f)
            {
                move = 0;
                firstBublePopOut = false;
                firstBubbleOnce = false;
                secondBublePopIn = true;
            }
        }

        if (secondBublePopIn)
        {
            Debug.Log("secondBublePopIn");
            move += 3f * Time.deltaTime;
            bubble2.transform.localScale = Vector3.Lerp(bubble2.transform.localScale, bigger, move);

            if (move >= 1f)
            {
                move = 0;
                secondBublePopIn = false;
                secondBubbleOnce = true;
            }
        }

        if (secondBublePopOut)
        {
            Debug.Log("secondBublePopOut");
            move += 3f * Time.deltaTime;
            bubble2.transform.localScale = Vector3.Lerp(bubble2.transform.localScale, smaller, move);

            if (move >= 1f)
            {
                move = 0;
                secondBublePopOut = false;
                secondBubbleOnce = false;
                thirdBublePopIn = true;
            }
        }

        if (thirdBublePopIn)
        {
            Debug.Log("thirdBublePopIn");
            move += 3f * Time.deltaTime;
            bubble3.transform.localScale = Vector3.Lerp(bubble3.transform.localScale, bigger, move);

            if (move >= 1f)
            {
                move = 0;
                thirdBublePopIn = false;
                thirdBubbleOnce = true;
            }
        }

        if (thirdBublePopOut)
        {
            Debug.Log("thirdBublePopOut");
            move += 3f * Time.deltaTime;
            bubble3.transform.localScale = Vector3.Lerp(bubble3.transform.localScale, smaller, move);

            if (move >= 1f)
            {
                move = 0;
                thirdBublePopOut = false;
                // fourthBubleOnce stays false from here until the textPopIn step finishes.
                fourthBubleOnce = false;
                fourthBublePopIn = true;
            }
        }

        if(fourthBublePopIn)
        {
            move += 3f * Time.deltaTime;
            bubble4.transform.localScale = Vector3.Lerp(bubble4.transform.localScale, bigger, move);

            if(move>=1f)
            {
                move = 0;
                fourthBublePopIn = false;
                fifthBubleOnce = true;
            }
        }

        // This step is not animated: it ends the tutorial in one frame, hands control to the main
        // menu and resets this menu. ResetHelpMenu puts the panel at flyOutPosition at once, so
        // the flyOut step mainly serves to clear animateHelpMenu when move reaches 1.
        if(fourthBublePopOut)
        {
            fourthBublePopOut = false;
            fifthBubleOnce = false;
            flyOut = true;
            AnimationMainMenu.animateIn = true;
            ResetHelpMenu();
        }

		// Shrinks bubble three's text to nothing. move is not reset here because textPopIn counts
		// it back down from about 1.
		if(textPopOut)
		{
			Debug.Log("textPopOut");
			move+=3f*Time.deltaTime;
			buble3Text.transform.localScale=Vector3.Lerp(buble3Text.transform.localScale, smaller, move);

			if(move>=1)
			{
				textPopIn=true;
				textPopOut=false;
			}
		}

		// Runs move backwards. Lerp(biggerText, smaller, move) gives scale 0 at move 1 and 0.7 at
		// move 0, so the new text grows in over about a third of a second while number999 eases
		// toward 0.8. The text is reassigned on every frame of this step.
		if(textPopIn)
		{
			buble3Text.GetComponent<Text>().text="THAT NUMBER CAN'T GO OVER <b><size=50>999</size> </b>";
			move-=3f*Time.deltaTime;
			buble3Text.transform.localScale=Vector3.Lerp(biggerText, smaller, move);
			number999.transform.localScale=Vector3.Lerp(biggerNumber, number999.transform.localScale, move);

			if(move<=0)
			{
				move=0;
				textPopIn=false;
				fourthBubleOnce=true;
			}
		}

		// Only the first touch is read, and only while the help panel is up and no game is
		// running. hit is a field, so the Began result survives to later frames.
		if (Input.touchCount != 0)
		{
			if(!RestartGame.gameplay && animateHelpMenu)
			{
				Touch touch = Input.touches[0];
				// The number touched at Began is the one a later Moved hands to MoveVerticalScript.
				switch (touch.phase)
				{
				case TouchPhase.Began:
					// A zero direction makes the raycast a point test at the touch's world
					// position.
					hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
					break;
				case TouchPhase.Moved:
					if(hit.collider!=null && hit.collider.tag=="helpScreenNumbers")
					{
						hit.collider.GetComponent<MoveVerticalScript>().enabled=true;
					}
					break;
				}
			}
		}

		// Read every frame. This only mutes the button sound; nothing here sets mute back to
		// false.
		if (PlayerPrefs.GetString ("SoundOn/Off") == "off") 
		{
			buttonSound.GetComponent<AudioSource> ().mute = true;
		}
	}

		/// <summary>
		/// Button hooks that only raise the static flag; Update does the animation on the following
		/// frames.
		/// </summary>
		public void FlyIn()
		{
			flyIn = true;
		}
	
		public void FlyOut()
		{
			flyOut = true;
		}

    /// <summary>
    /// Returns the overlay to its pre-tutorial state: panel off screen, bubbles and number999
    /// hidden, bubble three's original text at scale 0.8, and every bubble and text flag cleared.
    /// move, flyIn, flyOut and animateHelpMenu are left as they are.
    /// </summary>
    public void ResetHelpMenu()
    {
        helpPanel.transform.position = flyOutPosition;

        bubble1.transform.localScale = smaller;
        bubble2.transform.localScale = smaller;
        bubble3.transform.localScale = smaller;
        bubble4.transform.localScale = smaller;
        number999.transform.localScale = smaller;
		buble3Text.transform.localScale=new Vector3(0.8f,0.8f,1);
		buble3Text.GetComponent<Text>().text="JOIN NUMBERS TO CALCULATE BETWEEN THEM";

        firstBubbleOnce = false;
        secondBubbleOnce = false;
        thirdBubbleOnce = false;
        fourthBubleOnce = false;

        firstBublePopIn = false;
        firstBublePopOut = false;
        secondBublePopIn = false;
        secondBublePopOut = false;
        thirdBublePopIn = false;
        thirdBublePopOut = false;
        fourthBublePopIn = false;
        fourthBublePopOut = false;
        fifthBubleOnce = false;

		textPopOut=false;
		textPopIn=false;
    }
}
