/*
 * Judges a single swipe against the required direction: each LeanTouch swipe is classified by its
 * dominant axis, compared with DirectionNeeded, and starts a coroutine that stops the shared
 * timer, plays a sound and, after a delay, marks the level completed or failed in Globals. Only
 * the first classified swipe counts.
 */
using Lean;
using UnityEngine;
using System.Collections;

public class SimpleSwipeDirection : MonoBehaviour
{
    public string DirectionNeeded = "Up";

    /// <summary>
    /// Zero until a swipe is classified, then set to 1 and never reset, so later swipes are ignored
    /// and at most one result coroutine starts.
    /// </summary>
    private int checkonce ;

    // This method needs to be hooked up to LeanTouch.OnFingerSwipe in OnEnable and OnDisable to be called while enabled
    public void OnFingerSwipe(LeanFinger finger)
    {

        var swipe = finger.SwipeDelta;

        // A swipe is left when x is more negative than |y|; for delta (-50, 20), -50 < -20. Equal
        // axes, such as (30, 30), pass none of the four strict tests and leave checkonce at 0.
        if (swipe.x < -Mathf.Abs(swipe.y) && checkonce == 0)
        {
            checkonce = 1;
            if (DirectionNeeded == "Left") 
            {
                StartCoroutine(SwipeWin());
            }
            else 
            {
               StartCoroutine(SwipeLose());   
            }
        }

        if (swipe.x > Mathf.Abs(swipe.y) && checkonce == 0)
        {
            checkonce = 1;
            if (DirectionNeeded == "Right") 
            {
                StartCoroutine(SwipeWin());
            }
            else 
            {
               StartCoroutine(SwipeLose());   
            } 
        }

        if (swipe.y < -Mathf.Abs(swipe.x) && checkonce == 0)
        {
            checkonce = 1;
            if (DirectionNeeded == "Down") 
            {
                StartCoroutine(SwipeWin());
            }
            else 
            {
               StartCoroutine(SwipeLose());   
            } 
        }

        if (swipe.y > Mathf.Abs(swipe.x) && checkonce == 0)
        {
            checkonce = 1;
            if (DirectionNeeded == "Up") 
            {
                StartCoroutine(SwipeWin());
            }
            else 
            {
               StartCoroutine(SwipeLose());   
            } 
        }
    }

    /// <summary>
    /// Needs an AudioSource on this object; the sound plays at once, and the level is flagged
    /// completed 1.3 seconds later.
    /// </summary>
    IEnumerator SwipeWin()
    {
        Globals.TimerStop = true;
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.3f);
        Globals.LevelCompleted = true;
    }

    /// <summary>
    /// Same sequence as SwipeWin, but it ends by setting LevelFailed.
    /// </summary>
    IEnumerator SwipeLose()
    {
        Globals.TimerStop = true;
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.3f);
        Globals.LevelFailed = true;
    }

    protected virtual void OnEnable()
    {
        // Hook into the OnFingerSwipe event
        LeanTouch.OnFingerSwipe += OnFingerSwipe;
    }
    
    protected virtual void OnDisable()
    {
        // Unhook into the OnFingerSwipe event
        LeanTouch.OnFingerSwipe -= OnFingerSwipe;
    }
}
