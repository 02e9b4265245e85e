/*
 * Slides a background image above the screen and back, driven by static flags that FlyUp and
 * FlyDown raise. Both moves share one progress value, which Update advances and resets. The
 * transparency flags of the pause menu and game over scripts decide the image's alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateCanvasBackground : MonoBehaviour
{

    public GameObject background;

    public static bool flyUp = false;
    
    public static bool flyDown;
    private Vector3 startPosition;
    private Vector3 flyUpPosition;

    public float move;

    // Use this for initialization
    void Start () {
        startPosition = background.transform.position;
        // The off-screen target keeps x and sits two thirds of a screen above the top. For
        // example, a height of 1080 gives y = 1080 + 720 = 1800.
        flyUpPosition = new Vector3(background.transform.position.x, Screen.height + Screen.height / 1.5F, 0);
    }
    
    // Update is called once per frame
    void Update () {

        if (flyUp)
        {
            Debug.Log("Background Up Started");

            move = move + 3 * Time.deltaTime;
            // Lerp starts from the current position, so the move eases out. At 60 fps, move grows
            // about 0.05 a frame and reaches 1 after about 20 frames, where the clamped Lerp lands
            // on the target.
            background.transform.position = Vector3.Lerp(background.transform.position, flyUpPosition, move);
            
            if (move >= 1)
            {
                // Opaque white is restored unless both transparency flags are set. With both set,
                // the color is left as it was.
                if (AnimatePauseMenu.transparencyTrue && AnimateGameOver.transparencyTrue)
                {
                   
                }
                else
                {
                    background.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                }
                

                move = 0;
                flyUp = false;
                Debug.Log("Background Up Ended");
            }
        }

        if (flyDown)
        {
            if (AnimatePauseMenu.transparencyTrue || AnimateGameOver.transparencyTrue)
            {
                background.GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);

            }

            Debug.Log("Background Down Started");

            move = move + 3 * Time.deltaTime;
            background.transform.position = Vector3.Lerp(background.transform.position, startPosition, move);


            if (move >= 1)
            {
                background.transform.position = startPosition;
                flyDown = false;
                move = 0;
                Debug.Log("Background Down Ended");

                
            }
        }

    }


    public void FlyUp()
    {
        flyUp = true;
    }

    public void FlyDown()
    {
        flyDown = true;
    }

    public void BackgroundTransparentTrue()
    {
        background.GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
    }

    public void BackgroundTransparentFalse()
    {
        background.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

}
