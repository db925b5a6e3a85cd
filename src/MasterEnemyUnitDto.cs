/*
 * Plain record for one enemy unit row; SetParam fills it by copying each field from a
 * MasterEnemyUnitEntity.Param.
 */
using UnityEngine;

public class MasterEnemyUnitDto
{
	public int id;
	public int type;
	public int gender;
	public int hitPoint;
	public int attack;
	public float attackInterval;
	public string unitPrefab;
	public string attackPrefab;

	public MasterEnemyUnitDto ()
	{
	}

	/// <summary>
	/// Copies all eight fields one to one, and a field added to Param needs its own line here.
	/// </summary>
	public void SetParam (MasterEnemyUnitEntity.Param param)
	{
		id = param.id;
		type = param.type;
		gender = param.gender;
		hitPoint = param.hitPoint;
		attack = param.attack;
		attackInterval = param.attackInterval;
		unitPrefab = param.unitPrefab;
		attackPrefab = param.attackPrefab;
	}
}
