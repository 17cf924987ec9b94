/*
 * Ends the level from device tilt. An accelerometer x reading past 0.5 toward DirectionNeeded
 * completes it, and past 0.5 the other way fails it, stopping the timer either way. Any
 * DirectionNeeded value other than Right or Left does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiltCheck : MonoBehaviour {
	
	int onceonly;
	
	public string DirectionNeeded = "Right";
	
	void Update () {

		if(DirectionNeeded == "Right" ){
		if(Input.acceleration.x > 0.5)
		{
			Globals.TimerStop = true;
			Globals.LevelCompleted = true;
		}
		}
		if(DirectionNeeded == "Right")
		{
			if(Input.acceleration.x < -0.5){
				Globals.TimerStop = true;
				Globals.LevelFailed = true;
			}
		}
		
		
		
		if(DirectionNeeded == "Left" ){
		if(Input.acceleration.x < -0.5)
		{
			Globals.TimerStop = true;
			Globals.LevelCompleted = true;
		}
		}
		if(DirectionNeeded == "Left")
		{
			if(Input.acceleration.x > 0.5){
				Globals.TimerStop = true;
				Globals.LevelFailed = true;
			}
		}
		}
		
		
	}
