/*
 * StartTrigerOff waits 0.1 seconds in a coroutine, then makes the first child's BoxCollider2D
 * solid again by clearing isTrigger.
 */
using UnityEngine;
using System.Collections;

public class TurnOnTriger : MonoBehaviour {

	public void StartTrigerOff()
	{
		StartCoroutine(TrigerOnDelay());
	}
	
	IEnumerator TrigerOnDelay()
	{
		yield return new WaitForSeconds(0.1f);
		Debug.Log ("trigger off");
		transform.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = false;

	}
}
