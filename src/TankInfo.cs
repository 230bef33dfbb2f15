using UnityEngine;

public class TankInfo :TroopInfo  
{
	/// <summary>
	/// Movement speed of this tank, set per unit in the Inspector.
	/// </summary>
	public  float MovementSpeed;

	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
