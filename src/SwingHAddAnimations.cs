using UnityEngine;

public class SwingHAddAnimations : MonoBehaviour
{

	[SerializeField]
	private Animator myAnimtor;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Clears the "show" flag so the next ShowAdd1 can retrigger the animation.
	/// </summary>
	private void ReFixStateMyAnimator()
	{
		myAnimtor.SetBool("show", false);
	}

	public void ShowAdd1()
	{
		myAnimtor.SetBool("show", true);
	}

}
