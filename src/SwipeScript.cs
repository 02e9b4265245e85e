/*
 * Treats a swipe as one discrete step. The touch's start stores the collider under the finger and
 * its world position, and a move beyond 0.2 world units marks it as a swipe. On release, a mainly
 * horizontal swipe teleports the hit object one lane right or left through plus, minus, multiply
 * and divide, destroying it past either end. Vertical swipes and taps change nothing.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {

    private Vector2 startPos;
    private Vector2 movePos;
    private Vector2 tempPosition;
    private float distance;
    private RaycastHit2D hit;
    private bool moved = false;
    // Update is called once per frame
    void Update () {
        
         



        if (Input.touchCount > 0) {
            switch (Input.GetTouch(0).phase)
            {

                case TouchPhase.Began:
                    
                    // The stored hit lasts until the next touch begins; a touch on empty space
                    // leaves hit.collider null, and no object moves.
                    hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position),Vector2.zero);
                    // Start and move points are in world units, so the 0.2 threshold is world
                    // distance, not pixels.
                    startPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                    // A touch the system cancelled never reached Ended, so its swipe is dropped here.
                    moved = false;

                    break;
                case TouchPhase.Moved:

                    movePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                    // Once moved is true it stays true, so a drag that goes out past 0.2 and comes
                    // back still counts as a swipe.
                    distance =  Vector2.Distance(startPos, movePos);
                    if (distance > 0.2f){
                        moved = true;
                    }

                    break;
                case TouchPhase.Ended:

                    if (moved == true)
                    {
                        moved = false;
                        // The larger of the horizontal and vertical distances decides the direction.
                        if (Mathf.Abs(startPos.x - movePos.x) > Mathf.Abs(startPos.y - movePos.y))
                        {
                            // The end lying to the right of the start means a rightward swipe:
                            // plus goes to minus, minus to multiply, multiply to divide, and
                            // divide is destroyed.
                            if (startPos.x < movePos.x && hit.collider != null)
                            {

                                // Lane matches are exact float comparisons, so an object not
                                // exactly on a lane's x is left in place.
                                if (hit.collider.transform.position.x == LanePositions.plusLane.x)
                                {
                                    tempPosition.x = LanePositions.minusLane.x;
                                    tempPosition.y = hit.collider.transform.position.y;
                                    hit.collider.transform.position = tempPosition;

                                }
                                else if (hit.collider.transform.position.x == LanePositions.minusLane.x)
                                {
                                    tempPosition.x = LanePositions.multiplyLane.x;
                                    tempPosition.y = hit.collider.transform.position.y;
                                    hit.collider.transform.position = tempPosition;

                                }
                                else if (hit.collider.transform.position.x == LanePositions.multiplyLane.x)
                                {
                                    tempPosition.x = LanePositions.divideLane.x;
                                    tempPosition.y = hit.collider.transform.position.y;
                                    hit.collider.transform.position = tempPosition;

                                }
                                else if (hit.collider.transform.position.x == LanePositions.divideLane.x)
                                {

                                    Destroy(hit.collider.transform.gameObject);
                                }
                            }
                            else if (hit.collider != null && hit.collider.transform.position.x == LanePositions.plusLane.x)
                            {

                                // Otherwise the swipe went left; nothing lies left of the plus
                                // lane, so the object is destroyed.
                                Destroy(hit.collider.transform.gameObject);


                            }
                            else if (hit.collider != null && hit.collider.transform.position.x == LanePositions.minusLane.x)
                            {
                                // The y is kept, so only the lane changes.
                                tempPosition.x = LanePositions.plusLane.x;
                                tempPosition.y = hit.collider.transform.position.y;
                                hit.collider.transform.position = tempPosition;

                            }else if (hit.collider != null && hit.collider.transform.position.x == LanePositions.multiplyLane.x)
                            {
                                tempPosition.x = LanePositions.minusLane.x;
                                tempPosition.y = hit.collider.transform.position.y;
                                hit.collider.transform.position = tempPosition;

                            }else if (hit.collider != null && hit.collider.transform.position.x == LanePositions.divideLane.x)
                            {
                                tempPosition.x = LanePositions.multiplyLane.x;
                                tempPosition.y = hit.collider.transform.position.y;
                                hit.collider.transform.position = tempPosition;

                            }
                        }
                    }

                    break;
            }
        }
		
	}
}
