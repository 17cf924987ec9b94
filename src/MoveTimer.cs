/*
 * Slides this object left until the timer stops; touching a TimeOut trigger fails the level.
 */
using UnityEngine;

public class MoveTimer : MonoBehaviour {
	
	void Update(){
		if(Globals.TimerStop == false)
		{
		transform.Translate(-Vector3.right * Globals.GameSpeed * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter2D(Collider2D thing){
		
		Debug.Log("HIT");
		
		if(thing.tag == "TimeOut"){
			Globals.LevelFailed = true;
		}
	}
}
