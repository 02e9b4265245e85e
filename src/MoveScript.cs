/*
 * Reads the first touch while neither the pause nor the tutorial panel is shown. A touch that
 * starts on a cube or its text switches that cube from falling to dragging once the finger moves.
 * A touch held still on empty space during the game or tutorial raises Time.timeScale to 4. With
 * no finger down, speed returns to 1 if speeddown was set, unless pause or game over is showing.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {

	RaycastHit2D hit;
	public GameObject pause;	
	public GameObject gameOver;
    public GameObject game;
    public GameObject tutorial;
    public GameObject tutorialPanel;
    /// <summary>
    /// Set by moves and speed-ups; tells the no-touch branch that timeScale may need restoring.
    /// </summary>
    public static bool speeddown = false;
    public float pressTime = 1f;
	
	// Update is called once per frame

	void Update () 
	{
        if(!pause.activeInHierarchy && !tutorialPanel.activeInHierarchy)
        {
        if (Input.touchCount > 0)
        {
                Touch t = Input.touches[0];

			switch(t.phase)
			{
                

                case TouchPhase.Began:

                    

                    // A zero direction makes this a hit test at the touch point, and the result is
                    // kept in hit for the later phases of the same touch.
                    hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
					
					break;

                case TouchPhase.Canceled:
                    
                    break;

			case TouchPhase.Moved:
                    // Set even for cube drags, so releasing any moved touch resets timeScale and
                    // stopTimeBool.
                    speeddown = true;

                    
					if(hit.collider != null)
					{
                        

						if(hit.collider.gameObject.tag == "clone")
						{
							hit.collider.GetComponent<AutoMoveDown>().enabled = false;
							hit.collider.GetComponent<DragScript>().enabled = true;
						}

						// Text tags belong to a child collider, so the components are switched on
						// the parent cube.
						if(hit.collider.gameObject.tag == "cloneText" || hit.collider.gameObject.tag == "cloneTextClicked")
						{
							hit.collider.transform.parent.GetComponent<AutoMoveDown>().enabled = false;
							hit.collider.transform.parent.GetComponent<DragScript>().enabled = true;
						}

                        if (hit.collider.gameObject.tag == "cloneTutorial")
                        {
                            hit.collider.GetComponent<AutoMoveDown>().enabled = false;
                            hit.collider.GetComponent<DragScript>().enabled = true;
                        }

                        if (hit.collider.gameObject.tag == "cloneTextTutorial" || hit.collider.gameObject.tag == "cloneTextTutorialClicked")
                        {
                            hit.collider.transform.parent.GetComponent<AutoMoveDown>().enabled = false;
                            hit.collider.transform.parent.GetComponent<DragScript>().enabled = true;
                        }
                        
                    }

                

					break;

                case TouchPhase.Stationary:

                    // Runs only when the touch began on nothing, so holding a cube never speeds
                    // the game up.
                    if (hit.collider == null)
                    {

                        if (game.activeInHierarchy || tutorial.activeInHierarchy)
                        {
                            // Drains 10 per scaled second, so from 1 the speed-up starts after
                            // about 0.1 seconds, which is six frames at 60 frames a second.
                            pressTime -= Time.deltaTime*10f;
                            Debug.Log("AboutToSpeedUp");
                            if (pressTime <= 0f)
                            {
                                Debug.Log("SpeedUp");
                                Time.timeScale = 4;
                                if (AnimateTutorialTrashCan.speedUpOn)
                                {
                                    Debug.Log("SpeedUpHelp");
                                    TutorialScript.stopTimeBool = 3;
                                }
                            }
                            speeddown = true;
                        }
                    }
                    
                    break;
			}
		}
			

		else
		{
            if(!pause.activeInHierarchy && !gameOver.activeInHierarchy && speeddown)
            {
                Debug.Log("SpeedDown");
                Time.timeScale = 1;
                if (!tutorialPanel.activeInHierarchy)
                {
                    TutorialScript.stopTimeBool = 2;
                }
                speeddown = false;
            }

            // Runs every frame with no touch, so each new hold counts down from 1 again.
            pressTime = 1f;
		}
        }
	}
}
