using UnityEngine;

/// <summary>
/// One row of a unit table; TroopItem reads a row by TroopId.
/// </summary>
[System.Serializable]
public class TroopDetail
{
    public float attack;
    public float health;
    public float accoracy;
    public float fire_rate;
}

/// <summary>
/// The unit tables, filled in the scene. Helicopters read TroopsDetailTanks from row 8 on.
/// </summary>
public class TroopsData : MonoBehaviour
{
    public TroopDetail[] TroopsDetail;
    public TroopDetail[] TroopsDetailTanks;
}
