using UnityEngine;
using System.Collections.Generic;

public class SwingHCreator : MonoBehaviour 
{
	public List<SwingHHanger> HangersCreatorList;
	public static SwingHCreator instance;
	// Use this for initialization
	void Awake () 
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
	/// <summary>
	/// Indexes past the end of the list are ignored and no hanger is created.
	/// </summary>
	public void CreatorHanger(int index)
	{
		if(HangersCreatorList.Count > index)
		{
			Instantiate(HangersCreatorList[index]);
		}
	}
}
