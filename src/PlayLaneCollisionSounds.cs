/*
 * Plays a lane's sound for each request raised through static flags on the two collision scripts.
 * Update polls every frame: if either script's flag for a lane is set, that lane's AudioSource
 * plays and both flags are cleared. A lane flagged by both scripts in the same frame therefore
 * still plays only once.
 */
using UnityEngine;

public class PlayLaneCollisionSounds : MonoBehaviour {

	public GameObject plusLaneSound;
	public GameObject minusLaneSound;
	public GameObject multiplyLaneSound;
	public GameObject divideLaneSound; 	

	void Update (){

		if (CollisionScriptCube.plusLanePlay == true || CollisionScriptCubeTutorial.plusLanePlay == true)
		{plusLaneSound.GetComponent<AudioSource>().Play();
			CollisionScriptCube.plusLanePlay = false;
			CollisionScriptCubeTutorial.plusLanePlay = false;
		}

		if(CollisionScriptCube.minusLanePlay == true || CollisionScriptCubeTutorial.minusLanePlay == true)
		{minusLaneSound.GetComponent<AudioSource>().Play();
			CollisionScriptCube.minusLanePlay = false;
			CollisionScriptCubeTutorial.minusLanePlay = false;
		}

		if(CollisionScriptCube.multiplyLanePlay == true || CollisionScriptCubeTutorial.multiplyLanePlay == true)
		{multiplyLaneSound.GetComponent<AudioSource>().Play();
			CollisionScriptCube.multiplyLanePlay = false;
			CollisionScriptCubeTutorial.multiplyLanePlay = false;
		}

		if(CollisionScriptCube.divideLanePlay == true || CollisionScriptCubeTutorial.divideLanePlay == true)
		{divideLaneSound.GetComponent<AudioSource>().Play();
			CollisionScriptCube.divideLanePlay = false;
			CollisionScriptCubeTutorial.divideLanePlay = false;
		}
	}
    }
