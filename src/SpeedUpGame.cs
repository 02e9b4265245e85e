/*
 * Switches global game time between four times and normal speed.
 */
using UnityEngine;

public class SpeedUpGame : MonoBehaviour {

    public void SpeedUp(){

        Time.timeScale = 4;
    }

    public void SpeedDown(){
        Time.timeScale = 1;
    }
}
