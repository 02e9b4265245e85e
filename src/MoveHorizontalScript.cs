/*
 * Lets the first touch drag this object sideways. When the touch ends, it snaps the object into
 * one of the four lane columns from LanePositions. It then makes the child's collider solid and
 * disables itself, so each object is placed only once.
 */
using UnityEngine;

public class MoveHorizontalScript : MonoBehaviour
{
    Vector2 tempPosition;
    Vector3 temp;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch t = Input.touches[0];

            switch (t.phase)
            {
                case TouchPhase.Moved:
                    temp = Camera.main.ScreenToWorldPoint(t.position);
                    temp.y = transform.position.y;
                    // Follows the finger by at most 0.5 world units per frame and keeps the
                    // current height.
                    transform.position = Vector2.MoveTowards(transform.position, temp, .5f);
                    break;

                case TouchPhase.Ended:
                    // Fixed world x thresholds split the lanes: below -1.5 is plus, -1.5 to 0 is
                    // minus, 0 to 1.5 is multiply and above 1.5 is divide.
                    if (transform.position.x < -1.5f)
                    {

                        tempPosition.x = LanePositions.plusLane.x;
                        tempPosition.y = transform.position.y;
                        // Reaches the lane x within this frame when it is no more than 5 units
                        // away.
                        transform.position = Vector2.MoveTowards(transform.position, tempPosition, 5);
                    }

                    if (transform.position.x > -1.5f)
                    {
                        if (transform.position.x < 0)
                        {
                            tempPosition.x = LanePositions.minusLane.x;
                            tempPosition.y = transform.position.y;
                            transform.position = Vector2.MoveTowards(transform.position, tempPosition, 5);

                        }
                    }

                    if (transform.position.x > 0)
                    {
                        if (transform.position.x < 1.5f)
                        {
                            tempPosition.x = LanePositions.multiplyLane.x;
                            tempPosition.y = transform.position.y;
                            transform.position = Vector2.MoveTowards(transform.position, tempPosition, 5);
                        }
                    }

                    if (transform.position.x > 1.5f)
                    {

                        tempPosition.x = LanePositions.divideLane.x;
                        tempPosition.y = transform.position.y;
                        transform.position = Vector2.MoveTowards(transform.position, tempPosition, 5);
                    }

                    // Without disabling itself, later touches would keep moving an object that has
                    // already been placed.
                    transform.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = false;
                    GetComponent<MoveHorizontalScript>().enabled = false;
                    break;
            }
        }
    }
}
