using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadUp : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Start-up scene that only hands control to the menu.
		SceneManager.LoadScene ("Menu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
