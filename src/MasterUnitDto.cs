/*
 * Plain record for one unit master row: name, type, rarity, combat stats, prefab names, finisher
 * and cannon values, and two texts. SetParam copies these field by field from
 * MasterUnitEntity.Param.
 */
using UnityEngine;

public class MasterUnitDto
{
	public int id;
	public string name;
	public int type;
	public int rarity;
	public int hitPoint;
	public int attack;
	public float attackInterval;
	public string unitPrefab;
	public string attackPrefab;
	public string finisherPrefab;
	public float finisherEffectValue;
	public int cannonDurability;
	public int cannonInterval;
	public string flavorText;
	public string finisherText;

	public MasterUnitDto ()
	{
	}

	/// <summary>
	/// Copies each of the 15 fields one to one, so a column added to Param needs its own line here
	/// too.
	/// </summary>
	public void SetParam (MasterUnitEntity.Param param)
	{
		id = param.id;
		name = param.name;
		type = param.type;
		rarity = param.rarity;
		hitPoint = param.hitPoint;
		attack = param.attack;
		attackInterval = param.attackInterval;
		unitPrefab = param.unitPrefab;
		attackPrefab = param.attackPrefab;
		finisherPrefab = param.finisherPrefab;
		finisherEffectValue = param.finisherEffectValue;
		cannonDurability = param.cannonDurability;
		cannonInterval = param.cannonInterval;
		flavorText = param.flavorText;
		finisherText = param.finisherText;
	}
}
