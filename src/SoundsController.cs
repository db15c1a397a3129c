using UnityEngine;

/// <summary>
/// Holds the shared audio sources. instance is set in Awake so other scripts can play them from
/// Start or from events.
/// </summary>
public class SoundsController : MonoBehaviour
{
    public static SoundsController instance;

    public AudioSource buttonclick;
    public AudioSource jum;
    public AudioSource die;
    public AudioSource highScore;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
