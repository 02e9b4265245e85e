/*
 * Checks the displayed number every frame and ends the round when it leaves the range for the
 * difficulty level: 1 to 99 for level 1, 100 to 999 for level 2, and 1000 to 9999 for level 3. The
 * static once flag lets a round end only one time until onceTrue sets it again. Ending the round
 * colours the number red and sets GAv3EventHandler.send so the score is reported. It also hides
 * the spawner, destroys the cloned cubes, starts the game-over animations and plays a sound if
 * sound is on.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public GameObject curentNumber;

	public GameObject panel;

	public GameObject Gav3;

	public GameObject cubeSpawner;

	public GameObject gameOver;

	public GameObject game;

	GameObject[] cubes;

	public static bool once = false;

	// Update is called once per frame
	void Update () {
		// The text must be a whole number or int.Parse throws; it is read every frame, even while
		// the game object is inactive.
		int curentNumberInt = int.Parse(curentNumber.GetComponent<TextMesh> ().text);

		if (game.activeInHierarchy) 
		{
			if(DifficultyLevelScript.difficultyLevel == 1){
				if(curentNumberInt <= 0 && once)
				{
					// Cleared first so the upper-bound check below and later frames cannot end the
					// same round again.
					once = false;
					curentNumber.GetComponent<TextMesh>().color = new Color(1,0,0);
					GAv3EventHandler.send = true;
					stopGame();
					if(PlayerPrefs.GetString("SoundOn/Off") == "on")
					{
						gameOver.GetComponent<AudioSource>().Play();
					}
					Debug.Log("sent data less than 0");
				}
				if(curentNumberInt > 99 && once)
				{
					once = false;
					curentNumber.GetComponent<TextMesh>().color = new Color(1,0,0);
					GAv3EventHandler.send = true;
					stopGame();
					if(PlayerPrefs.GetString("SoundOn/Off") == "on")
					{
						gameOver.GetComponent<AudioSource>().Play();
					}
					Debug.Log("sent data more than 99");
				}
			}
			if(DifficultyLevelScript.difficultyLevel == 2){
				if(curentNumberInt < 100 && once)
				{
					once = false;
					curentNumber.GetComponent<TextMesh>().color = new Color(1,0,0);
					GAv3EventHandler.send = true;
					stopGame();
					if(PlayerPrefs.GetString("SoundOn/Off") == "on")
					{
						gameOver.GetComponent<AudioSource>().Play();
					}
					Debug.Log("sent data less than 0");
				}
				if(curentNumberInt > 999 && once)
				{
					once = false;
					curentNumber.GetComponent<TextMesh>().color = new Color(1,0,0);
					GAv3EventHandler.send = true;
					stopGame();
					if(PlayerPrefs.GetString("SoundOn/Off") == "on")
					{
						gameOver.GetComponent<AudioSource>().Play();
					}
					Debug.Log("sent data more than 999");
				}
			}
			if(DifficultyLevelScript.difficultyLevel == 3){
				if(curentNumberInt < 1000 && once)
				{
					once = false;
					curentNumber.GetComponent<TextMesh>().color = new Color(1,0,0);
					GAv3EventHandler.send = true;
					stopGame();
					if(PlayerPrefs.GetString("SoundOn/Off") == "on")
					{
						gameOver.GetComponent<AudioSource>().Play();
					}
					Debug.Log("sent data less than 0");
				}
				if(curentNumberInt > 9999 && once)
				{
					once = false;
					curentNumber.GetComponent<TextMesh>().color = new Color(1,0,0);
					GAv3EventHandler.send = true;
					stopGame();
					if(PlayerPrefs.GetString("SoundOn/Off") == "on")
					{
						gameOver.GetComponent<AudioSource>().Play();
					}
					Debug.Log("sent data more than 9999");
				}
			}
		}
	}

	void stopGame()
	{

		cubeSpawner.SetActive(false);
		panel.gameObject.SetActive(true);
		AnimateGameOver.flyIn = true;
		AnimateCanvasBackground.flyDown = true;
		AnimateCanvasBackground.flyUp = false;


		DeleteCubes();
		gameOver.SetActive (true);
	}


	public void DeleteCubes()
	{

		Debug.Log("Delete Cubes Initialized");

		// FindGameObjectsWithTag returns only active objects, so inactive clones are left alone.
		cubes = GameObject.FindGameObjectsWithTag ("clone"); // find all the game objects with tag clone

		foreach (GameObject cube in cubes)
		{
			Debug.Log("Found Clone");
			Destroy(cube);
		}

	}


	public void currentNumberZero ()
	{
		curentNumber.GetComponent<TextMesh>().text = 1.ToString();
	}

	public void onceTrue ()
	{
		once = true;
	}

	public void NormalColour ()
	{
		// Restores the number's normal grey after a game over turned it red.
		curentNumber.GetComponent<TextMesh>().color = new Color32(85,85,85,255);
	}
}
