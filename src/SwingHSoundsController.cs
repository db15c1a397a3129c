using UnityEngine;

/// <summary>
/// Holds the game's sound sources; other scripts play them through the static instance set in
/// Awake.
/// </summary>
public class SwingHSoundsController : MonoBehaviour
{
	public AudioSource buttonclick;
	public AudioSource jump;
	public AudioSource die;
	public AudioSource newbest;
	public AudioSource groundTouch;
	public AudioSource add1;

	public static SwingHSoundsController instance;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
