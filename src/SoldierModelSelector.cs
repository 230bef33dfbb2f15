using UnityEngine;

public class SoldierModelSelector : MonoBehaviour
{
	/// <summary>
	/// Constructor left empty, no setup happens here.
	/// </summary>
	public SoldierModelSelector()
	{
	}
}
