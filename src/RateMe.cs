/*
 * Opens this app's store listing through a market link for rating.
 */
using UnityEngine;

public class RateMe : MonoBehaviour
{
 public RateMe()
 {
  //Constructor
 }
 
 public void RateButton()
 {
	Application.OpenURL("market://details?id=com.torvidor.spinnymobilephone");
 }
 
 public void CancelRate()
 {

 }
}
