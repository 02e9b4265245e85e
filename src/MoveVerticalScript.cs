/*
 * Lets the first touch drag this object up and down, following the finger by at most 0.5 world
 * units per frame while its x stays fixed.
 */
using UnityEngine;

public class MoveVerticalScript : MonoBehaviour
{
    Vector3 tempPosition;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch t = Input.touches[0];
            switch (t.phase)
            {
                case TouchPhase.Moved:
                    tempPosition = Camera.main.ScreenToWorldPoint(t.position);
                    tempPosition.x = transform.position.x;
                    transform.position = Vector2.MoveTowards(transform.position, tempPosition, .5f);
                    break;
            }
        }
    }
}
