/*
 * Each frame draws the rope from origin to destination while it is shown and a hanger exists. When
 * hidden, both ends collapse onto defaulPosition so nothing is visible.
 */
using UnityEngine;

public class SwingHLineRender : MonoBehaviour 
{

	public LineRenderer myLine;
	public Transform origin;
	public Transform destination;
	public bool isShowLine = false;
	public Transform defaulPosition;
	public float lineDrawSpee = 1;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(SwingHGameplay.instance.swingHHanger != null && isShowLine)
		{
			myLine.SetPosition(0, origin.position);
			myLine.SetWidth(0.03f, 0.03f);

			myLine.SetPosition(1, destination.position);
		}
		
		if(!isShowLine)
		{
			myLine.SetPosition(0, defaulPosition.position);
			myLine.SetWidth(0.03f, 0.03f);

			myLine.SetPosition(1, defaulPosition.position);
		}
	}
}
