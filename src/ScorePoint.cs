/*
 * Counts a win, saves any new best score, then after 0.7 seconds loads a random level or, every
 * fifth win, GoFaster.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class ScorePoint : MonoBehaviour {
	
	public Text ScoreText;
	int WhichLevel;
	
	// Use this for initialization
	void Start () {
		Globals.Score++;
		Globals.GetFaster++;
		
		GetComponent<AudioSource>().Play();
		
		if(Globals.Score >= PlayerPrefs.GetInt("BestScore"))
		{
			PlayerPrefs.SetInt("BestScore", Globals.Score);
		}
		
		WhichLevel = Random.Range(2, Globals.NumberOfLevels);
		
		StartCoroutine(GoToNextLevel());
	}
	
	// Update is called once per frame
	void Update () {
		ScoreText.text = Globals.Score.ToString();
	}
	
	IEnumerator GoToNextLevel()
	{
		yield return new WaitForSeconds (0.7f);
		
		// Example: the fifth win raises GetFaster to 5, which resets it to 0 and loads GoFaster
		// instead of a level.
		if(Globals.GetFaster < 5)
		{
		SceneManager.LoadScene(WhichLevel);
		}
		
		if(Globals.GetFaster >= 5)
		{
		Globals.GetFaster = 0;
		SceneManager.LoadScene("GoFaster");
		}	
	}
}
