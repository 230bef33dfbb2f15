using UnityEngine;


/// <summary>
/// Soldier unit data; it adds nothing to TroopInfo yet.
/// </summary>
public class SoldierInfo : TroopInfo
{
	

	// Use this for initialization
	void Start() 
	{





	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
