/*
 * Slides the options panel between its scene position and a parking spot at x of minus half the
 * screen width. FlyIn and FlyOut raise static flags, and Update eases the panel there over about a
 * third of a second.
 */
using UnityEngine;

public class AnimateOptionsMenu : MonoBehaviour
{
    public GameObject optionsPanel;
	public  GameObject mainMenu;
	
	public static bool flyIn=false;
	public static bool flyOut;

	public Vector3 flyOutPosition;
	public Vector3 optionsPanelStartPosition;
	public float move;
	
	void Start()
	{
		// The scene position is recorded before parking, so the flyIn step has a target.
		flyOutPosition = new Vector3(-(Screen.width/2), optionsPanel.transform.position.y,0);
        optionsPanelStartPosition = optionsPanel.transform.position;
        optionsPanel.transform.position = flyOutPosition;
    }

	void Update()
	{
		if (flyIn)
		{
            move += 3 * Time.deltaTime;
            optionsPanel.transform.position = Vector3.Lerp(optionsPanel.transform.position, optionsPanelStartPosition, move);
			
			if (move >= 1.0f)
			{
				flyIn = false;
				move = 0.0f;
			}
		}
		if (flyOut)
		{
			move += 3*Time.deltaTime;
            optionsPanel.transform.position = Vector3.Lerp(optionsPanel.transform.position, flyOutPosition, move);
			
			if (move >= 1.0f)
			{
				move = 0.0f;
				flyOut = false;
			}
		}
	}
	
	public void FlyIn()
	{
		flyIn = true;
	}
	
	public void FlyOut()
	{
		flyOut = true;

	}

    /// <summary>
    /// Jumps straight to the parked position without touching the flags or move.
    /// </summary>
    public void ResetOptionsMenu()
    {
        optionsPanel.transform.position = flyOutPosition;     
    }
}
