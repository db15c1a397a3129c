/*
 * Each instance runs one swing round. On start it registers as the gameplay's current hanger,
 * points the rope at Hanger and destination, and names itself after the next score. Each frame
 * until game over it linecasts from root to target against the Ground1, Ground2 and RedTarget
 * layers and reports the first hit on each to SwingHGameplay. Drop releases the player by
 * disabling the distance joint.
 */
using UnityEngine;

public class SwingHHanger : MonoBehaviour
{
	public DistanceJoint2D playerDistanceJoint;
	private bool isdroped = false;
	public Transform Hanger;

	// Destination hanger
	public Transform destination;

	private bool grounded1;
	private bool grounded2;
	private bool redTarget;

	public Transform root, target;
	// Use this for initialization
	void Start()
	{
		SwingHGameplay.instance.swingHHanger = this;
		SetPlayerIsHanging();

		SwingHGameplay.instance.SwingHLineRender.origin = Hanger;
		SwingHGameplay.instance.SwingHLineRender.destination = destination;
		gameObject.name = string.Empty + (SwingHGameplay.instance.score + 1);
	}

	// Update is called once per frame
	void Update()
	{

		if (SwingHGameplay.instance.state == GameState.gameover)
		{
			return;
		}
		// Ground
		if (!grounded1)
		{
			// Each flag latches on its first hit and is never cleared here, so each layer is
			// reported at most once per hanger.
			grounded1 = Physics2D.Linecast(root.position, target.position, 1 << LayerMask.NameToLayer("Ground1"));
			if (grounded1)
			{
				// Hitted ground
				if (SwingHGameplay.instance.HitPlashFrom(SwingHPlashFrom.NameToLayers.Ground1, target.position))
				{
					// Only a landing on the current low platform returns true, and disabling the
					// object then stops these checks until gameplay destroys it in the swap.
					gameObject.SetActive(false);
				}
			}
		}

		if (!grounded2)
		{
			grounded2 = Physics2D.Linecast(root.position, target.position, 1 << LayerMask.NameToLayer("Ground2"));
			if (grounded2)
			{
				// Hitted ground
				if (SwingHGameplay.instance.HitPlashFrom(SwingHPlashFrom.NameToLayers.Ground2, target.position))
				{
					gameObject.SetActive(false);

				}
			}
		}


		// Target 
		if (!redTarget)
		{
			redTarget = Physics2D.Linecast(root.position, target.position, 1 << LayerMask.NameToLayer("RedTarget"));
			if (redTarget)
			{
				Debug.Log("redTarget");
				SwingHGameplay.instance.HitTarget();
			}
		}


	}


	public void Drop()
	{
		// Because of isdroped, later touches skip the release, the sound and the visual switch.
		if (!isdroped && playerDistanceJoint != null)
		{

			isdroped = true;
			SwingHGameplay.instance.SwingHLineRender.isShowLine = false;
			SwingHGameplay.instance.SwingHLineRender.myLine.gameObject.SetActive(false);
			playerDistanceJoint.enabled = false;
			SetPlayerIsDroping();
			SwingHSoundsController.instance.jump.Play();
		}
	}

	public GameObject playerisHanging;
	public GameObject playerisDroping;

	private void SetPlayerIsHanging()
	{
		playerisHanging.gameObject.SetActive(true);
		playerisDroping.gameObject.SetActive(false);

		SwingHGameplay.instance.SwingHLineRender.isShowLine = true;
		SwingHGameplay.instance.SwingHLineRender.myLine.gameObject.SetActive(true);
	}

	private void SetPlayerIsDroping()
	{
		playerisHanging.gameObject.SetActive(false);
		playerisDroping.gameObject.SetActive(true);
	}
}
