using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives a single challenge scene by polling the shared Globals flags each frame and loading the
/// score or fail scene when one is set.
/// </summary>
public class LevelManager : MonoBehaviour {
	
	int WhichLevel; 
	
	//How many levels to choose from, change this number when more levels are in game
	int NumberOfLevels = 23;
	
	public int TargetsNeeded = 20;
	public int BallsNeeded = 20;
	
	// Use this for initialization
	void Start () {
		
		
		//So the next level scripts knows how many scenes there are
		Globals.NumberOfLevels = NumberOfLevels;
		
		// Clears the previous challenge's state so flags left over from it cannot end this one at
		// once.
		Globals.LevelCompleted = false;
		Globals.LevelFailed = false;
		Globals.TimerStop = false;
		Globals.TargetsSmashed = 0;
		Globals.BallsTapped = 0;
		
		//Picking up a random level
		WhichLevel = Random.Range(2, NumberOfLevels);
	}
	
	// Update is called once per frame
	void Update () {
		if(Globals.LevelCompleted == true)
		{
			SceneManager.LoadScene("ScorePoint");
		}
		
		if(Globals.LevelFailed == true)
		{
			SceneManager.LoadScene("FailedLevel");
		}
		
		// Stopping the timer first keeps it from reaching TimeOut during the 1.3 second pause
		// before the win.
		if(Globals.TargetsSmashed >= TargetsNeeded)
		{
			StartCoroutine(SmashedWin());
		}
		
		if(Globals.BallsTapped >= BallsNeeded)
		{
			StartCoroutine(BallWin());
		}
	}
	
	IEnumerator SmashedWin()
	{
	Globals.TimerStop = true;
	yield return new WaitForSeconds (1.3f);
	Globals.LevelCompleted = true;
	}
	
	IEnumerator BallWin()
	{
	Globals.TimerStop = true;
	yield return new WaitForSeconds (1.3f);
	Globals.LevelCompleted = true;
	}
}
