using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PressPlay : MonoBehaviour {
	
	int WhichLevel; 
	int NumberOfLevels = 23;
	
	// Use this for initialization
	void Start () {
		//When the game starts it resets these
		Globals.LevelCompleted = false;
		// A new run resets score, speed and the speed-up counter, not just the level flags.
		Globals.LevelFailed = false;
		Globals.TimerStop = false;
		Globals.TargetsSmashed = 0;
		Globals.GameSpeed = 100;
		Globals.BallsTapped = 0;
		Globals.Score = 0;
		Globals.GetFaster = 0;
		
		//Picking up a random level
		WhichLevel = Random.Range(2, NumberOfLevels);
	}
	
	public void StartGame()
	{
	
		SceneManager.LoadScene(WhichLevel);

	}
}
