/*
 * Reads the first touch, records the collider under it when the touch begins, and shortly into the
 * drag decides whether the swipe is mainly vertical or horizontal. For such a swipe on a "Cube"
 * object or a "TextNumber" object, it enables the matching movement script on the cube, adds a
 * CollisionScriptCube if absent and turns the relevant BoxCollider2D into a trigger. The static
 * direction flags, read here and cleared by the Swipe movers and resetMoveTime, block the other
 * direction.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {

    public Vector2 startPos;
    public Vector2 movedPosition;

    private RaycastHit2D hit;
    private Vector2 tempPosition;
    public static bool horizontalMovement = false;
    public static bool verticalMovement = false;
    public bool moved = false;
    /// <summary>
    /// Integer division of the screen size: a 1920-pixel-high screen gives a 32-pixel vertical
    /// threshold, a 1080-wide one a 21-pixel horizontal one.
    /// </summary>
    private float minSwipeDistY = Screen.height / 60;
    private float minSwipeDistX = Screen.width / 50;
    public float time = 0.2f;



    // Update is called once per frame
    void Update() {

        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            switch (touch.phase)
            {

                case TouchPhase.Began:
                    startPos = touch.position;
                    // A zero-direction raycast finds the collider under the finger, or none, and
                    // is kept for the whole touch.
                    hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
             

                    break;
                case TouchPhase.Moved:
                    {
                        // Time only falls on moving frames, twelve times faster than real time:
                        // from 0.2 the check opens after about 0.017 s and closes about 0.042 s
                        // later; after a reset to 1 it opens after about 0.083 s.
                        time -= Time.deltaTime*12;
                        if (time <= 0 && time > -0.5)
                        {
                            movedPosition = touch.position;

                            // Absolute pixel distances on each axis; the larger picks the axis,
                            // and a tie does nothing.
                            float diferenceY = (new Vector3(0, movedPosition.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
                            float diferenceX = (new Vector3(movedPosition.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                            if (diferenceY > diferenceX) {
                                if (diferenceY > minSwipeDistY && !horizontalMovement && hit.collider != null) {

                                    // On the cube itself, automatic downward motion stops and its
                                    // first child's collider becomes a trigger.
                                    if (hit.collider.gameObject.name.Contains("Cube")){
                                        hit.collider.GetComponent<AutoMoveDown>().enabled = false;
                                        hit.collider.GetComponent<MoveVerticalScript>().enabled = true;

                                        if (hit.collider.transform.GetChild(0).gameObject.GetComponent<CollisionScriptCube>() == null)
                                        {
                                            hit.collider.transform.GetChild(0).gameObject.AddComponent<CollisionScriptCube>();
                                            
                                        }
                                        hit.collider.transform.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = true;

                                    }

                                    // On the number text, the same changes go to its parent cube
                                    // and the text's own collider.
                                    if (hit.collider.gameObject.name.Contains("TextNumber")){
                                        hit.collider.transform.parent.GetComponent<AutoMoveDown>().enabled = false;

                                        hit.collider.transform.parent.GetComponent<MoveVerticalScript>().enabled = true;
                                     
                                        if (hit.collider.gameObject.GetComponent<CollisionScriptCube>() == null)
                                        {
                                            hit.collider.gameObject.AddComponent<CollisionScriptCube>();
                                        }
                                        hit.collider.isTrigger = true;

                                    }
                                }
                            } else if(diferenceY < diferenceX && diferenceX > minSwipeDistX && !verticalMovement && hit.collider != null) {
                                // Horizontal swipes leave AutoMoveDown enabled, unlike vertical
                                // ones.
                                if (hit.collider.gameObject.name.Contains("Cube")){

                                            hit.collider.GetComponent<MoveHorizontalScript>().enabled = true;

                                            if (hit.collider.transform.GetChild(0).gameObject.GetComponent<CollisionScriptCube>() == null)
                                            {
                                                hit.collider.transform.GetChild(0).gameObject.AddComponent<CollisionScriptCube>();
                                                
                                            }
                                    hit.collider.transform.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = true;
                                        }

                                if (hit.collider.gameObject.name.Contains("TextNumber")){
                                    hit.collider.transform.parent.GetComponent<MoveHorizontalScript>().enabled = true;

                                    if (hit.collider.gameObject.GetComponent<CollisionScriptCube>() == null)
                                    {
                                        hit.collider.gameObject.AddComponent<CollisionScriptCube>();
                                    }
                                    hit.collider.isTrigger = true;
                                }
                            }
                        }
                    }
                    break;
                case TouchPhase.Ended:
                    time = 1;
            
                    break;
            }
        }
    }
	/// <summary>
	/// Restores the longer delay and clears both direction flags.
	/// </summary>
	public void resetMoveTime(){
        
        time = 1;
        moved = false;
        horizontalMovement = false;
        verticalMovement = false;
        
    }
}
