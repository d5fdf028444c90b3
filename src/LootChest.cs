/*
 * A player's chest: binary serialization keeps only tier and endTime, while the NonSerialized
 * fields hold values SpawnLootChest copies from its tier's definition.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;


[System.Serializable]
public class LootChest
{

	public LootChest()
	{
	}


	/// <summary>
	/// Keys for GetDefString; icon is also its fallback.
	/// </summary>
	public enum DefValues
	{
		name,
		desc,
		descMinusEnding,
		rollsMin,
		rollsMax,
		hoursUnilOpenable,
		costAtMaxHours,
		RollAmount,
		icon
	}
	public LootChestTier tier;

	//endtime 
	public string endTime;


	[NonSerialized()]
	public string  name;

	[NonSerialized()]
	public string desc;

	[NonSerialized()]
	public string icon;

	[NonSerialized()]
	public int rollsMin;

	[NonSerialized()]
	public int rollsMax;

	[NonSerialized()]
	public int hoursUnilOpenable;

	[NonSerialized()]
	public int costAtMaxHours;
}
