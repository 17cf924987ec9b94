/*
 * Shares the saved best score as plain text through an Android send intent. A share starts either
 * when a touch is released on this object's GUI texture or when ShareButton is called. The
 * isProcessing flag blocks a second share while one is running.
 */
using UnityEngine;
using System.Collections;

public class Share : MonoBehaviour {
  
	private bool isProcessing = false;
	
	void Update () {
		if(Input.touches.Length > 0){
			if(GetComponent<GUITexture>().HitTest(Input.touches[0].position)){
				// The texture is hidden while the finger is down and shown again on release, which
				// starts the share.
				if(Input.touches[0].phase == TouchPhase.Began){
					GetComponent<GUITexture>().enabled = false;
				}else if(Input.touches[0].phase == TouchPhase.Ended && !isProcessing){
					GetComponent<GUITexture>().enabled = true;
					StartCoroutine(ShareScore());
				}
			}
		}
	}
	
	public void ShareButton()
	{
		if(!isProcessing){
			StartCoroutine(ShareScore());
		}
	}
	
	public IEnumerator ShareScore(){
		isProcessing = true;
		yield return new WaitForEndOfFrame();
 
		// The Java calls run only outside the editor; in the editor the coroutine just clears the
		// flag.
		if(!Application.isEditor){
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), 
				"Try and beat my score of " + PlayerPrefs.GetInt("BestScore") + " on 'Spinny MobilePhone' on Google Playhttps://play.google.com/store/apps/details?id=com.torvidor.spinnymobilephone");
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		
		isProcessing = false;
	}
}
