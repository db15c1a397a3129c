/*
 * Turns touches into left and right jumps. Each frame, after a 0.1 s start delay and only while
 * the game is playing, a touch on one half of the screen calls the matching GameManager method.
 * Each side has its own 0.55 s cooldown. With two or more touches only the first two are read, so
 * both sides can fire in the same frame.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
    private float resetTouchLeft;
    private float resetTouchRight;
    private float TimeReTouch = 0.55f;
    private float timeOut = 0.1f;
    
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(timeOut > 0)
        {
            timeOut -= Time.deltaTime;
            return;
        }
        if(GameManager.instance.state != GameManager.GameStates.playing)
        {
            return;
        }
        // Cooldowns start at 0 and drop below it here, so each side fires on its first touch. A
        // held touch repeats a jump every 0.55 s.
        resetTouchLeft -= Time.deltaTime;
        resetTouchRight -= Time.deltaTime;
        if(Input.touchCount > 0)
        {
            if(Input.touchCount == 1)
            {
                Touch t1 = Input.touches[0];
                // Screen.width / 2 is integer division; a touch exactly at that x triggers neither
                // side.
                if (t1.position.x < Screen.width / 2)
                {
                    DoLeftSideStuff();
                }
                else if (t1.position.x > Screen.width / 2)
                {
                    DoRightSideStuff();
                }
            }
            else
            {
                Touch t1 = Input.touches[0];
                Touch t2 = Input.touches[1];

                if (t1.position.x < Screen.width / 2 || t2.position.x < Screen.width / 2)
                {
                    DoLeftSideStuff();
                }
                if (t1.position.x > Screen.width / 2 || t2.position.x > Screen.width / 2)
                {
                    DoRightSideStuff();
                }
            }
        }
    }

    private void DoLeftSideStuff()
    {
        // Fires only once the cooldown has gone below zero, then restarts it.
        if (resetTouchLeft < 0)
        {
            resetTouchLeft = TimeReTouch;
            GameManager.instance.DoLeftSideStuff();
        }
    }
    private void DoRightSideStuff()
    {
        if (resetTouchRight < 0)
        {
            resetTouchRight = TimeReTouch;
            GameManager.instance.DoRightSideStuff();
        }
    }
}
