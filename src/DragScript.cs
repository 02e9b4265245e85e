/*
 * Lets the first touch drag a block, then drops it onto one of four lanes by its x position. On
 * release or cancel it hands control to AutoMoveDown and disables itself, so each block is dragged
 * only once. It reacts to any touch, wherever on the screen it lands.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {

	public Vector2 temp = new Vector2(0.0f, 0.0f);
    public Vector2 tempPosition = new Vector2(0.0f, 0.0f);

	// Update is called once per frame
	void Update () { //for a drag and drop to the lanes

        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Moved:

                transform.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = false; //needed because a collider is put on numbers for another that collides with them
                                                                                       //so we just trigger it off during the drag

                temp = Camera.main.ScreenToWorldPoint(touch.position);

                // MoveTowards limits each frame's step to 1.2 units, so a fast swipe leaves the
                // block trailing the finger.
                transform.position = Vector2.MoveTowards(transform.position, temp, 1.2f);
                break;

                //created 4 ranges and fitted it into the lanes 

                case TouchPhase.Ended:
                // Lane ranges: below -1.5 goes to plus, -1.5 to 0 to minus, 0 to 1.5 to multiply,
                // and above 1.5 to divide. An x of exactly -1.5, 0 or 1.5 matches no range and the
                // block stays put. The y is kept.
                if (transform.position.x < -1.5f) {

                    tempPosition.x = LanePositions.plusLane.x;
                    tempPosition.y = transform.position.y;
                    // With a 5-unit step, the snap only reaches the lane if the lane is within 5
                    // units.
                    transform.position = Vector2.MoveTowards(transform.position, tempPosition, 5f);
                }

                // Each check reads the position left by the earlier ones, so a snap can move the
                // block into a later range.
                if (transform.position.x > -1.5f) {
                    if(transform.position.x < 0){ 

                    tempPosition.x = LanePositions.minusLane.x;
					tempPosition.y = transform.position.y;
					transform.position = Vector2.MoveTowards (transform.position, tempPosition, 5f);
                    }
                }

                if (transform.position.x > 0.0f) {
                    if(transform.position.x < 1.5f){ 
                    tempPosition.x = LanePositions.multiplyLane.x;
					tempPosition.y = transform.position.y;
					transform.position = Vector2.MoveTowards (transform.position, tempPosition, 5f);
                    }
                }
               
                if(transform.position.x > 1.5f){

                    tempPosition.x = LanePositions.divideLane.x;
                    tempPosition.y = transform.position.y;
                 			transform.position = Vector2.MoveTowards(transform.position, tempPosition, 5f);
                } 

                transform.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = true; //retrigger the collodor

                // Enabling AutoMoveDown and disabling this script in the same step stops any
                // further drag of this block.
                GetComponent<AutoMoveDown>().enabled = true;
				GetComponent<DragScript> ().enabled = false; // disable this script

                break;

          case TouchPhase.Canceled:
					// A cancelled touch is handled exactly like a released one.
					if (transform.position.x < -1.5f) {

						tempPosition.x = LanePositions.plusLane.x;
						tempPosition.y = transform.position.y;
						transform.position = Vector2.MoveTowards (transform.position, tempPosition, 5f);
					}

					if (transform.position.x > -1.5f) {
						if (transform.position.x < 0) {

							tempPosition.x = LanePositions.minusLane.x;
							tempPosition.y = transform.position.y;
							transform.position = Vector2.MoveTowards (transform.position, tempPosition, 5f);
						}
					}

					if (transform.position.x > 0.0f) {
						if (transform.position.x < 1.5f) {
							tempPosition.x = LanePositions.multiplyLane.x;
							tempPosition.y = transform.position.y;
							transform.position = Vector2.MoveTowards (transform.position, tempPosition, 5f);
						}
					}

					if (transform.position.x > 1.5f) {

						tempPosition.x = LanePositions.divideLane.x;
						tempPosition.y = transform.position.y;
						transform.position = Vector2.MoveTowards (transform.position, tempPosition, 5f);
					}

					transform.GetChild (0).GetComponent<BoxCollider2D> ().isTrigger = true;

					GetComponent<AutoMoveDown> ().enabled = true; 
					GetComponent<DragScript> ().enabled = false;
				break; 
            }
		}
    }
}
