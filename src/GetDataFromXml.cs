/*
 * Downloads an XML ad list and picks a random entry that is not this game and, where possible, not
 * the last one shown. It then downloads that entry's image and shows it on adPanel; OnAdClick
 * opens the entry's link. Root child 0 holds a version and child 1 holds the entry count. Entries
 * start at child 2, each with the game name first, the image address second and the link last.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class GetDataFromXml : MonoBehaviour {

	XmlDocument xmlDocument;
	string url;
	string imgUrl;
	string googlePlayUrl;
	WWW www;
	WWW adImage;
	WWW adGooglePlayUrl;
	XmlElement xmlElement;
	XmlNode root;
	byte[] bytes;
	string versionNumber;
	int randomNode;
	int numberOfNodes;
	int whileLoop;

	string myGameName = "ENDLESS_NUMBERS";

	// Use this for initialization
	public GameObject adPanel;

	void Start () {
		StartCoroutine(LoadOurAds ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LoadOurAds()
	{


		xmlDocument = new XmlDocument ();
		xmlDocument.XmlResolver = null;
		url = "http://www.ads.example/endless-numbers/new_game.xml";
		www = new WWW (url);
		yield return www;
		
		if (www.error == null) {
			string xml = www.text;
			// Parse the XML
			xmlDocument.LoadXml(xml);
			Debug.Log("Ad Succesfully Loaded");

			root= xmlDocument.DocumentElement;
			versionNumber = root.FirstChild.FirstChild.InnerText;
			Debug.Log("CHECKING VERSION NUMBER  " + versionNumber);
				Debug.Log("GET NEW IMAGE");
				// Example: a count of 4 gives 6, so Random.Range picks child 2 to 5; a count of 1
				// gives 3, and no ad is loaded.
				numberOfNodes = int.Parse(root.ChildNodes[1].FirstChild.InnerText) + 2;
				if (numberOfNodes != 3)
				{
						Debug.Log(numberOfNodes + " NUMBER OF NODES");
						randomNode = Random.Range(2, numberOfNodes);
						Debug.Log("random Node" + randomNode);

						whileLoop = 0;
						// Rerolls while the entry is this game, or while it repeats the stored
						// previous pick and there are more than two entries and fewer than 100
						// rerolls so far.
						while (root.ChildNodes[randomNode].FirstChild.InnerText == myGameName || randomNode == PlayerPrefs.GetInt("PreviousAd") && (numberOfNodes>4 && whileLoop < 100))
						{
							Debug.Log(randomNode+ " WHILE LOOP");
							
							randomNode = Random.Range(2, numberOfNodes);

							whileLoop++;
						}
						
						Debug.Log("random Node" + randomNode);
						XmlNode node = root.ChildNodes[randomNode];
						imgUrl = node.FirstChild.NextSibling.InnerText;
						googlePlayUrl = node.LastChild.InnerText;

						PlayerPrefs.SetInt("PreviousAd", randomNode);
				}
				if(numberOfNodes != 3)
				{
					adImage = new WWW(imgUrl);
					yield return adImage;
					Debug.Log("IMAGE ADDED");
					// Takes an 800 by 160 pixel area from the texture's corner, so the image must
					// be at least that size.
					Sprite bg = Sprite.Create(adImage.texture, new Rect(0,0,800,160), Vector2.zero);
					yield return new WaitForSeconds(.1f);

					adPanel.SetActive (true);
					adPanel.GetComponent<UnityEngine.UI.Image> ().sprite = bg;
				}

		}
	}

	public void OnAdClick()
	{
		Application.OpenURL (googlePlayUrl);
	}

	public void loadAdAgain()
	{
		StartCoroutine(LoadOurAds ());
	}
}
