/*
 * Slides the game over panel between its placed position and a spot far above the screen. Start
 * records the placed position and parks the panel off-screen. The flyIn flag brings it in and
 * flyOut sends it out, both easing with one progress value that reaches 1 in about a third of a
 * second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AnimateGameOver : MonoBehaviour
{

    public GameObject gameOverPanel;
    
    private float move;

    private Vector2 gameoverPanelStartPosition;
    private Vector2 gameoverPanelFlyUpPosition;

    public static bool flyIn = false;
    public bool flyOut = false;

    public static bool transparencyTrue = false;


    // Use this for initialization
    void Start()
    {
      
        gameoverPanelStartPosition = gameOverPanel.transform.position;
        // For example, a height of 1080 gives 2160 + 540 = 2700, well above the top.
        gameoverPanelFlyUpPosition = new Vector2(gameOverPanel.transform.position.x, (Screen.height*2) + Screen.height/2);
        gameOverPanel.transform.position = gameoverPanelFlyUpPosition;
    }

    // Update is called once per frame
    void Update()
    {        

        

        if (flyIn)
        {
            // Set for the whole fly-in and cleared only when the fly-out ends, so
            // AnimateCanvasBackground sees it as true while the panel is showing.
            transparencyTrue = true;

            move = move + 3 * Time.deltaTime;
            gameOverPanel.transform.position = Vector2.Lerp(gameOverPanel.transform.position, gameoverPanelStartPosition, move);
            if (move >= 1)
            {
                flyIn = false;
                move = 0;

            }
        }

        if(flyOut)
        {
            move = move + 3 * Time.deltaTime;
            gameOverPanel.transform.position = Vector2.Lerp(gameOverPanel.transform.position, gameoverPanelFlyUpPosition, move);
           
            if (move >= 1)
            {
                transparencyTrue = false;
                flyOut = false;
                move = 0;
                
            }
        }

    }

    public void FlyOut()
    {
        flyOut = true;
    }

    public void FlyOutBackgroundFalse()
    {
        flyOut = true;
    }

    

    public void LinkPanelAnimateFalse()
    {

    }

    public void TransparentcFalse()
    {
        transparencyTrue = false;
    }
}
