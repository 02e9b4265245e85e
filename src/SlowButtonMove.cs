/*
 * Slides the object toward the horizontal screen centre, a fraction of screen height above its
 * start, while pressed is in effect, and back to its start after unpressed.
 */
using UnityEngine;

public class SlowButtonMove : MonoBehaviour {

	private Vector2 move;
	private Vector2 curentPosition;
	private bool pressedButton = false;

	// Use this for initialization
	void Start () {
	
		curentPosition = transform.position;
	}

	void FixedUpdate () {

		move.x = Screen.width/2;
		Debug.Log (move.x);
		move.y = curentPosition.y + Screen.height/11;

		if(pressedButton){
			// MoveTowards steps at most 2 units per physics tick, so the speed follows the fixed
			// timestep, not the frame rate.
			transform.position = Vector2.MoveTowards(transform.position, move, 2f);
		}else {
			transform.position = Vector2.MoveTowards(transform.position, curentPosition, 2f);
		}
	}

	public void pressed(){
		pressedButton = true;
	}

	public void unpressed(){
		pressedButton = false;
	}


}
