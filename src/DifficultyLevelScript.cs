/*
 * Holds the chosen difficulty and speed in static fields that other scripts read. CubeSpawner uses
 * speed for its spawn interval, and the collision scripts use difficultyLevel for their score
 * ceilings.
 */
using UnityEngine;

public class DifficultyLevelScript : MonoBehaviour {

	public static int difficultyLevel;
	public static int speed;

    public GameObject slow;
    public GameObject medium;
    public GameObject fast;

   public void easyDifficulty() {
		Debug.Log ("difficulty 1");
		difficultyLevel = 1;
    }
   public void mediumDifficulty() {
		Debug.Log ("difficulty 2");
        difficultyLevel = 2;
   }
   public void hardDifficulty() {
		Debug.Log ("difficulty 3");
        difficultyLevel = 3;
    }
   public void slowSpeed() {
		Debug.Log ("speed 1");
        speed = 1;
    }
   public void mediumSpeed() {
		Debug.Log ("speed 2");
        speed = 2;
    }
   public void fastSpeed() {
		Debug.Log ("speed 3");
        speed = 3;
    }
}
