using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
	
	public Text BestScore;
	
	// Use this for initialization
	void Start () {
		// GetInt returns 0 until a best score has ever been saved.
		BestScore.text = "Best Score: " + PlayerPrefs.GetInt("BestScore");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
