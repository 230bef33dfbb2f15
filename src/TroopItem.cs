/*
 * Holds the stats of one troop and, on a scene object, fills them at startup from a TroopsData
 * component in the scene, then adds the global player bonuses. TroopInfo is the serializable data
 * record. Start runs the lock check first, unless sandbox mode is on, and then loads the stats.
 * The lock overlay is shown when the player's rank is below the troop's unlocking rank and is
 * hidden only by UnlockTroop.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

[System.Serializable]
public class TroopInfo
{
	
	public int TroopId =1;
	public GameConstants.TroopType Type;	
	public string Name = "Soldier";
	public float MaxHealth = 100;
	public float CurrentHealth = 100;
	public float Damage = 10;
	public float FireRate = 3;
	public float FiringAccoracy = 80;
	public int PositionIndex =1;
	
	public int DeployCost;

	public int UnlockingRankId =1;
	public bool IsPlayer;
	

	public TroopInfo()
	{
	}
	/// <summary>
	/// Copies all twelve fields one by one, so obj must not be null.
	/// </summary>
	public TroopInfo(TroopInfo obj)
	{	
		TroopId = obj.TroopId;
		Type = obj.Type;
		Name = obj.Name;
		MaxHealth = obj.MaxHealth;
		CurrentHealth = obj.CurrentHealth;
		Damage = obj.Damage;
		FireRate = obj.FireRate;
		FiringAccoracy = obj.FiringAccoracy;
		PositionIndex = obj.PositionIndex;
		DeployCost = obj.DeployCost;
		UnlockingRankId = obj.UnlockingRankId;
		IsPlayer = obj.IsPlayer;
	}
}

public class TroopItem : MonoBehaviour
{

	public TroopInfo troopInfo;

	public GameObject LockedState;
	void Start ()
	{		
		if(!GameConstants.isSandBoxMode)
		{
			setLockedState();
		}
	

		SetTroopsBasicData();
	}
	void Update ()
	{
		
	}

	//lock troop if player rank is below its unlocking rank
	public void setLockedState()
	{
			// When PLAYER_DATA is null, or the rank is high enough, the overlay is left in
			// whatever state it already had, because this method only ever activates it.
			if( GameConstants.PLAYER_DATA!=null && GameConstants.PLAYER_DATA.RankLevel < troopInfo.UnlockingRankId) 
			{
				LockedState.SetActive(true);
			}
	}

	public void UnlockTroop()
	{
		LockedState.SetActive(false);
	}

   void SetTroopsBasicData()
   {
	   // If the scene has no TroopsData, troopInfo keeps its default or inspector values.
	   TroopsData objTroopsData = FindObjectOfType<TroopsData>();
	   
	   if(objTroopsData!=null)
	   {
	  //set data of soldiers
	    if(troopInfo.Type == GameConstants.TroopType.Soldier)
	    {
		   // TroopId is 1-based, so TroopId 1 reads index 0. An id of 0 or one past the array's
		   // end throws.
		   troopInfo.Damage =  objTroopsData.TroopsDetail[troopInfo.TroopId - 1].attack;
	       troopInfo.MaxHealth =  objTroopsData.TroopsDetail[troopInfo.TroopId - 1].health;
		   troopInfo.FiringAccoracy =  objTroopsData.TroopsDetail[troopInfo.TroopId -1].accoracy;
		   troopInfo.Damage = troopInfo.Damage + GameConstants.PLAYER_EXTRA_DAMAGE_VALUE;
	       troopInfo.MaxHealth = troopInfo.MaxHealth + GameConstants.PLAYER_EXTRA_HEALTH_VALUE;
		   troopInfo.FiringAccoracy = troopInfo.FiringAccoracy + GameConstants.PLAYER_EXTRA_ACCURACY_VALUE;
	       // Health is reset to the boosted maximum. For example, a health of 100 with a bonus of
	       // 20 sets both MaxHealth and CurrentHealth to 120.
	       troopInfo.CurrentHealth = troopInfo.MaxHealth;
		   troopInfo.FireRate = objTroopsData.TroopsDetail[troopInfo.TroopId - 1].fire_rate;
	    }
		//set data of tanks
		else if(troopInfo.Type == GameConstants.TroopType.Tank)
		{
            troopInfo.Damage =  objTroopsData.TroopsDetailTanks[troopInfo.TroopId - 1].attack;
	        troopInfo.MaxHealth =  objTroopsData.TroopsDetailTanks[troopInfo.TroopId -1].health;
		    troopInfo.FiringAccoracy =  objTroopsData.TroopsDetailTanks[troopInfo.TroopId - 1].accoracy;
  		    troopInfo.Damage = troopInfo.Damage + GameConstants.PLAYER_EXTRA_DAMAGE_VALUE;
	        troopInfo.MaxHealth = troopInfo.MaxHealth + GameConstants.PLAYER_EXTRA_HEALTH_VALUE;
		    troopInfo.FiringAccoracy = troopInfo.FiringAccoracy + GameConstants.PLAYER_EXTRA_ACCURACY_VALUE;
	        troopInfo.CurrentHealth = troopInfo.MaxHealth;
		    troopInfo.FireRate = objTroopsData.TroopsDetailTanks[troopInfo.TroopId - 1].fire_rate;
		}
		//set data of helicopter
		else if(troopInfo.Type == GameConstants.TroopType.Helicopter)
		{
            // Helicopters read from the tank array, starting at an offset of 8, so helicopter
            // TroopId 1 reads index 8.
            troopInfo.Damage =  objTroopsData.TroopsDetailTanks[8 +troopInfo.TroopId - 1].attack;
	        troopInfo.MaxHealth =  objTroopsData.TroopsDetailTanks[8 + troopInfo.TroopId - 1].health;
		    troopInfo.FiringAccoracy =  objTroopsData.TroopsDetailTanks[8 + troopInfo.TroopId - 1].accoracy;
     		troopInfo.Damage = troopInfo.Damage + GameConstants.PLAYER_EXTRA_DAMAGE_VALUE;
	        troopInfo.MaxHealth = troopInfo.MaxHealth + GameConstants.PLAYER_EXTRA_HEALTH_VALUE;
		    troopInfo.FiringAccoracy = troopInfo.FiringAccoracy + GameConstants.PLAYER_EXTRA_ACCURACY_VALUE;
	        troopInfo.CurrentHealth = troopInfo.MaxHealth;
			troopInfo.FireRate = objTroopsData.TroopsDetailTanks[8 + troopInfo.TroopId - 1].fire_rate;
		}
	   }

   }
}
