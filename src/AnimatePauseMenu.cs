/*
 * Drops the pause panel in from above and sends it back up. Start stores the scene position and
 * parks the panel at two and a half screen heights. FlyIn and FlyOut drive a third-of-a-second
 * eased slide through static flags, and flyOut ends by deactivating the panel.
 */
using UnityEngine;

public class AnimatePauseMenu : MonoBehaviour 
{
	public GameObject pausePanel;
	

    private Vector2 pausePanelStartPosition;
    private Vector2 pausePanelFlyUpPosition;

	public static bool flyIn=false;
	public static bool flyOut;
	
	
	private float move;
	
	
	public static bool transparencyTrue;
	
	void Start()
	{
        pausePanelStartPosition = pausePanel.transform.position;

        // Vector2 positions carry no z, so the panel's z becomes 0 whenever one of these is
        // assigned.
        pausePanelFlyUpPosition = new Vector2(pausePanel.transform.position.x, ((Screen.height*2) + Screen.height/2));

        pausePanel.transform.position = pausePanelFlyUpPosition;

    }

	void Update()
	{
		
		if (flyIn)
		{
			// Set on every frame of the slide-in, along with the background's flyDown flag.
			transparencyTrue=true;

			move += 3*Time.deltaTime;
			pausePanel.transform.position = Vector2.Lerp(pausePanel.transform.position, pausePanelStartPosition, move);
			
			AnimateCanvasBackground.flyDown=true;

            if (move >= 1.0f)
            {
                flyIn = false;
                move = 0.0f;
            }
		}
		if (flyOut)
		{
			move += 3*Time.deltaTime;
			pausePanel.transform.position = Vector2.Lerp(pausePanel.transform.position, pausePanelFlyUpPosition, move);
			

			if (move >= 1.0f)
			{
				transparencyTrue=false;
                flyOut = false;
				move = 0.0f;
				

				pausePanel.gameObject.SetActive (false);
			}

		}
    }

    public void FlyOut()
    {
        flyOut = true;
    }

	public void FlyOutBackgroundFalse()
	{
		flyOut=true;
    }

	public void LinkPanelAnimateFalse()
	{
		
	}
	
	
	public void TransparentcFalse()
	{
		transparencyTrue=false;
	}
}
