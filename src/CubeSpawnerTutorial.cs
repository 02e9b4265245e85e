/*
 * Spawns a number cube in a random lane whenever a countdown expires. The interval (3, 1.5 or 1
 * seconds) comes from DifficultyLevelScript.speed, and each cube is parented under parentObject.
 * ResetCubeSpawnerTimer zeroes the countdown so the next fixed step spawns at once.
 */
using UnityEngine;

public class CubeSpawnerTutorial : MonoBehaviour
{
    public GameObject cube;

    public GameObject parentObject;

    private int randomLane;

    private int colour;

    public float spawnTimer;

    void FixedUpdate()
    {
        // Counts down in physics time, so the interval follows FixedUpdate rather than the frame
        // rate.
        spawnTimer -= Time.fixedDeltaTime;

        // For a speed value other than 1, 2 or 3 the timer is not refilled and stays at or below
        // zero, so a cube spawns on every fixed step.
        if (spawnTimer <= 0)
        {
            if (DifficultyLevelScript.speed == 1)
            {
                spawnTimer = 3f;
            }

            if (DifficultyLevelScript.speed == 2)
            {
                spawnTimer = 1.5f;
            }

            if (DifficultyLevelScript.speed == 3)
            {
                spawnTimer = 1f;
            }

            randomLane = UnityEngine.Random.Range(1, 5); // random lane from 1 to 4, the upper bound is not included
 
            // Lanes 1–4 map to the plus, minus, multiply and divide lane positions.
            if (randomLane == 1)
            {
                var number = Instantiate(cube, LanePositions.plusLane, Quaternion.identity);

                number.transform.parent = parentObject.transform;
            }

            if (randomLane == 2)
            {
                var number = Instantiate(cube, LanePositions.minusLane, Quaternion.identity);

                number.transform.parent = parentObject.transform;
            }

            if (randomLane == 3)
            {
                var number = Instantiate(cube, LanePositions.multiplyLane, Quaternion.identity);

                number.transform.parent = parentObject.transform;
            }

            if (randomLane == 4)
            {
                var number = Instantiate(cube, LanePositions.divideLane, Quaternion.identity);

                number.transform.parent = parentObject.transform;
            }
        }
    }

    public void ResetCubeSpawnerTimer()
    {
        // Zero makes the next FixedUpdate subtract below zero and spawn immediately.
        spawnTimer = 0;

    }

}
