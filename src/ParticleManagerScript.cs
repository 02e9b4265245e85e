/*
 * Spawns a particle effect at the shared temp position on the first Update after another script
 * sets either static flag, then clears that flag so each request spawns one effect.
 */
using UnityEngine;

public class ParticleManagerScript : MonoBehaviour
{
    public GameObject plusParticle;
    public GameObject smallerParticleSystem;

    public static bool instantiateSmallerParticleSystem = false;
    public static bool instantiateParticleSystem = false;

    public static Vector2 temp;

    public Color32[] colour;

    // Update is called once per frame
    void Update()
    {
        if (instantiateParticleSystem)
        {
            // Picks a colour index from 1 to the last, never 0, and rerolls while it equals
            // RandomBackground.randomColour.
            int randomColour = Random.Range(1, colour.Length);

            while (randomColour == RandomBackground.randomColour)
            {
                randomColour = Random.Range(1, colour.Length);
            }

            // The colour is set on the prefab first so the new copy starts with it.
            plusParticle.GetComponent<ParticleSystem>().startColor = colour[randomColour];
            Instantiate(plusParticle, temp, Quaternion.identity);
            instantiateParticleSystem = false;
        }

        if (instantiateSmallerParticleSystem)
        {
            int randomColour = Random.Range(1, colour.Length);
            
            while (randomColour == RandomBackground.randomColour)
            {
                randomColour = Random.Range(1, colour.Length);
            }

            smallerParticleSystem.GetComponent<ParticleSystem>().startColor = colour[randomColour];
            Instantiate(smallerParticleSystem, temp, Quaternion.identity);
            instantiateSmallerParticleSystem = false;
        }
    }
}
