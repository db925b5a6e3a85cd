/*
 * Plain record for one stage row. It holds the stage numbering, time values, player and lord
 * stats, fever settings, a castle prefab and five numbered treasure prefab and rate fields.
 * SetParam fills it from MasterStageEntity.Param.
 */
using UnityEngine;

public class MasterStageDto
{
	public int id;
	/// <summary>
	/// StageDao lists the stages that share a stageNumber, and picks one stage by stageNumber
	/// together with stageSubNumber.
	/// </summary>
	public int stageNumber;
	public int stageSubNumber;
	public string castlePrefab;
	public float timeLimit;
	public float clearDamagedRate;
	public float allyRecoveredTime;
	public float enemyRecoveredTime;
	public int playerHitPoint;
	public int playerAttack;
	public string lordPrefab;
	public int lordHitPoint;
	public float lordStayTime;
	public int feverAttackCount;
	public float feverTime;
	public string treasurePrefab1;
	public string treasurePrefab2;
	public string treasurePrefab3;
	public string treasurePrefab4;
	public string treasurePrefab5;
	public int treasureRate1;
	public int treasureRate2;
	public int treasureRate3;
	public int treasureRate4;
	public int treasureRate5;

	public MasterStageDto ()
	{
	}

	/// <summary>
	/// Copies all 25 fields one to one with no conversion, and a column added to Param needs its
	/// own line here.
	/// </summary>
	public void SetParam (MasterStageEntity.Param param)
	{
		id = param.id;
		stageNumber = param.stageNumber;
		stageSubNumber = param.stageSubNumber;
		castlePrefab = param.castlePrefab;
		timeLimit = param.timeLimit;
		clearDamagedRate = param.clearDamagedRate;
		allyRecoveredTime = param.allyRecoveredTime;
		enemyRecoveredTime = param.enemyRecoveredTime;
		playerHitPoint = param.playerHitPoint;
		playerAttack = param.playerAttack;
		lordPrefab = param.lordPrefab;
		lordHitPoint = param.lordHitPoint;
		lordStayTime = param.lordStayTime;
		feverAttackCount = param.feverAttackCount;
		feverTime = param.feverTime;
		treasurePrefab1 = param.treasurePrefab1;
		treasurePrefab2 = param.treasurePrefab2;
		treasurePrefab3 = param.treasurePrefab3;
		treasurePrefab4 = param.treasurePrefab4;
		treasurePrefab5 = param.treasurePrefab5;
		treasureRate1 = param.treasureRate1;
		treasureRate2 = param.treasureRate2;
		treasureRate3 = param.treasureRate3;
		treasureRate4 = param.treasureRate4;
		treasureRate5 = param.treasureRate5;
	}
}
