/*
 * Each platform takes either the high or the low role. The high one creates the next hanger one
 * second after StartNewHighPosition. When the player lands on the low one, it scores, shows the
 * standing player at the landing x and walks it to waitPosition. It then slides up to a random
 * high slot, choosing indexTrap and having gameplay slide the old high platform away.
 */
using UnityEngine;

public class SwingHPlashFrom : MonoBehaviour
{
	public enum NameToLayers
	{
		Ground1,
		Ground2,
		RedTarget
	}

	public enum HangerState
	{
		creatnewPlashFrom,
		HeroWait,
		HeroJumped,
		HeroMove,
		PlashfromMove
	}

	[SerializeField]
	public NameToLayers myLayer;

	[SerializeField]
	private Transform Player;
	[SerializeField]
	private Transform waitPosition;

	[SerializeField]
	private Animator playerAnimator;

	public bool isHight;

	public HangerState state;
	// Use this for initialization
	void Start()
	{
		// Only the platform marked high creates the first hanger at start.
		if (isHight)
		{
			StartNewHighPosition();
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void StartNewHighPosition()
	{
		Debug.Log("StartNewHighPosition");
		Invoke("CreatNewHanger", 1);
	}

	public void CreatNewHanger()
	{
		Player.gameObject.SetActive(false);

		SwingHCreator.instance.CreatorHanger(SwingHGameplay.instance.indexTrap);
	}

	public void StartNewLowPosition()
	{
		Debug.Log("StartNewLowPosition");
		Player.gameObject.SetActive(false);
		transform.position = SwingHGameplay.instance.ListPositionLowPlastfrom[SwingHGameplay.instance.indexTrap].position;
	}


	public void OnTriggerEnter2D(Collider2D other)
	{
	}
	public void PlayerTouchGround(Vector3 postionTouch)
	{
		SwingHGameplay.instance.AddScore(1);
		ShowStandPlayer(postionTouch);

		SwingHSoundsController.instance.groundTouch.Play();

	}

	public void ShowStandPlayer(Vector3 pos)
	{
		var position = Player.position;
		// Only x comes from the hit point, and the player keeps its own height and depth.
		Player.position = new Vector3(pos.x, position.y, position.z);

		Player.gameObject.SetActive(true);
		MovePlayer();
		MovePlashFrom();
	}

	public void MovePlayer(float delay = 1)
	{
		var time = 0.75f;
		sTween.moveTo(Player.gameObject, time, delay, waitPosition.localPosition);

		// With the default delay of 1, the move flag turns on at 1 s and off at 1.75 s, when the
		// 0.75 s tween ends.
		Invoke("PlayMoverAnimation", delay);
		Invoke("PlaySanderAnimation", delay + time);
	}

	public void PlaySanderAnimation()
	{
		playerAnimator.SetBool("move", false);
	}

	public void PlayMoverAnimation()
	{
		playerAnimator.SetBool("move", true);
	}

	public void MovePlashFrom()
	{
		var index = Random.Range(0, SwingHGameplay.instance.ListPositionHighPlastfrom.Length);
		SwingHGameplay.instance.indexTrap = index;

		// A delay of 2 and a time of 0.75 match HideHightFlashFrom's defaults, so both platforms
		// move together.
		sTween.moveTo(this.gameObject, 0.75f, 2,
			SwingHGameplay.instance.ListPositionHighPlastfrom[index].localPosition);
		SwingHGameplay.instance.HideHightFlashFrom();
	}
}
