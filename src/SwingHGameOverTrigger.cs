using UnityEngine;

public class SwingHGameOverTrigger : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		// Matches by name substring, so any object whose name contains this text ends the game.
		if(other.gameObject.name.Contains("HangePlayer"))
		{
			SwingHGameplay.instance.GameOver();
			// The game is ended before the player object is destroyed.
			Destroy(other.gameObject);
			
		}
	}
}
