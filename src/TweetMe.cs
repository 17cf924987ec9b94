/*
 * Opens the tweet intent page with a message holding the saved best score, URL-escaping each query
 * value before joining it.
 */
using UnityEngine;

public class TweetMe : MonoBehaviour
{
private const string Address = "http://twitter.com/intent/tweet";
 
  public TweetMe()
  {
    // constructor
  }
 
  public void Sharetweet()
  {
Application.OpenURL(Address + "?text=" + WWW.EscapeURL("Try and beat my score of " + PlayerPrefs.GetInt("BestScore") + " on 'Spinny MobilePhone' on Google Playhttps://play.google.com/store/apps/details?id=com.torvidor.spinnymobilephone") + "&amp;url=" + WWW.EscapeURL("\t") + "&amp;related=" + WWW.EscapeURL("\t") + "&amp;lang=" + WWW.EscapeURL("en"));
  }
}
