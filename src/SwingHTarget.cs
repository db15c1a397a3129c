using UnityEngine;

/// <summary>
/// Has no behaviour of its own; only its empty lifecycle methods are defined.
/// </summary>
public class SwingHTarget : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
