/*
 * Forwards only the first touch's Began phase to gameplay, ignoring input for the first 0.1 s and
 * after game over, so held or moving touches send nothing.
 */
using UnityEngine;

public class SwingHInputController : MonoBehaviour 
{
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
		if(SwingHGameplay.instance.state == GameState.gameover)
		{
			return;
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
				case TouchPhase.Began:
					SwingHGameplay.instance.TouchOnScreen();
					break;
			}
		}
	}
}
