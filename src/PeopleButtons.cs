/*
 * Shows the HowManyPeople answer and the two other answers on three buttons, with the
 * HowManyPeople answer at a random position. Each press handler checks its own position against
 * that choice, colours its button green or red and plays the matching sound. It then starts a
 * coroutine that stops the timer and, after 1.3 seconds, marks the level completed or failed. Only
 * the first press counts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PeopleButtons : MonoBehaviour {
	
	public Text ButtonText1;
	public Text ButtonText2;
	public Text ButtonText3;
	
	public Button Button1;
	public Button Button2;
	public Button Button3;
	
	public int HowManyPeople;
	public int OtherAnswer1;
	public int OtherAnswer2;
	
	/// <summary>
	/// Position of the HowManyPeople answer; Random.Range with int bounds excludes the maximum, so
	/// it is 1, 2 or 3.
	/// </summary>
	int RandomAnswer;
	/// <summary>
	/// Starts at 0; the first press of any button sets it to 1, so later presses do nothing.
	/// </summary>
	int pressonce;
	
	public GameObject CorrectSound;
	public GameObject WrongSound;
	
	void Start()
	{
		RandomAnswer = Random.Range(1, 4);
		
		if(RandomAnswer == 1){
			ButtonText1.text = HowManyPeople.ToString();
			ButtonText2.text = OtherAnswer1.ToString();
			ButtonText3.text = OtherAnswer2.ToString();
		}
		if(RandomAnswer == 2){
			ButtonText1.text = OtherAnswer1.ToString();
			ButtonText2.text = HowManyPeople.ToString();
			ButtonText3.text = OtherAnswer2.ToString();
		}
		if(RandomAnswer == 3){
			ButtonText1.text = OtherAnswer1.ToString();
			ButtonText2.text = OtherAnswer2.ToString();
			ButtonText3.text = HowManyPeople.ToString();
		}
		
		
		
	}
	
	public void Button1Press()
	{
		
		if(RandomAnswer == 1 && pressonce == 0)
		{
		pressonce = 1;
		Button1.GetComponent<Image>().color = Color.green;
		CorrectSound.SetActive(true);
		StartCoroutine(PeopleWin());
		}
		else if(pressonce == 0){
		pressonce = 1;
		Button1.GetComponent<Image>().color = Color.red;
		WrongSound.SetActive(true);
		StartCoroutine(PeopleFailed());
		}
	}
	
	public void Button2Press()
	{
		
		if(RandomAnswer == 2 && pressonce == 0)
		{
		pressonce = 1;
		Button2.GetComponent<Image>().color = Color.green;
		CorrectSound.SetActive(true);
		StartCoroutine(PeopleWin());
		}
		else if(pressonce == 0){
		pressonce = 1;
		Button2.GetComponent<Image>().color = Color.red;
		WrongSound.SetActive(true);
		StartCoroutine(PeopleFailed());
		}
		
	}
	
	public void Button3Press()
	{
		
		if(RandomAnswer == 3 && pressonce == 0)
		{
		pressonce = 1;
		Button3.GetComponent<Image>().color = Color.green;
		CorrectSound.SetActive(true);
		StartCoroutine(PeopleWin());
		}
		else if(pressonce == 0){
		pressonce = 1;
		Button3.GetComponent<Image>().color = Color.red;
		WrongSound.SetActive(true);
		StartCoroutine(PeopleFailed());
		}
		
	}
	
	
	IEnumerator PeopleWin()
	{
	Globals.TimerStop = true;
	yield return new WaitForSeconds (1.3f);
	Globals.LevelCompleted = true;
	}
	
	/// <summary>
	/// Works like PeopleWin but sets LevelFailed, which LevelManager's Update turns into a load of
	/// the FailedLevel scene.
	/// </summary>
	IEnumerator PeopleFailed()
	{
	Globals.TimerStop = true;
	yield return new WaitForSeconds (1.3f);
	Globals.LevelFailed = true;
	}
}
