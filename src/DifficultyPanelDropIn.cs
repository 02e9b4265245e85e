/*
 * Parks a panel half a screen above the top. Once the static dropIn flag is set, it eases the
 * panel to the screen centre in pixel coordinates.
 */
using UnityEngine;

public class DifficultyPanelDropIn: MonoBehaviour
{
    Vector3 velocity = Vector3.zero;
    public static bool dropIn = false;

    // Use this for initialization
    void Start()
    {
        transform.position = new Vector3(Screen.width / 2, Screen.height + Screen.height / 2, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (dropIn == true)
        {
            Vector3 tempPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            transform.position = Vector3.SmoothDamp(transform.position, tempPos, ref velocity, 0.2f, 10000);
        }
    }
}
