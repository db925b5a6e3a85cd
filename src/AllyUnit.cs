/*
 * Runs one allied unit: it takes its stats and finisher from a master record, builds its voxel
 * body, and attacks on a repeating timer. SetParameter fills the stats, loads the attack prefab
 * and creates the finisher. StartAttack then starts an Attack loop in which each call schedules
 * the next through Invoke. The loop skips turns while a finisher fires, during fever, or once the
 * game is over or cleared. It ends only when the unit is dead. On death the unit drops out of
 * BattleUnitManager's list and its GameObject is destroyed.
 */
using System;
using UnityEngine;

public class AllyUnit : UnitBase
{
	public string prefabName;
	public string finisherName;
	
	float attackInterval;
	
	GameObject finisherObject;
	BaseFinisher finisher;
	bool finisherFiring;
	
	bool speedUp;
	
	public AllyUnit ()
        : base(UnitKind.ALLY_UNIT)
	{
		UnitId = 1;
	    prefabName = "unit001";
		attackInterval = 2f;
	}
	
	public BaseFinisher Finisher
	{
		get { return finisher;}
	}
	
	/// <summary>
	/// The unit is placed in the same battlefield area as the player unit, so the player unit must
	/// already be registered with BattleUnitManager before this runs.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		Area = BattleUnitManager.Instance.PlayerUnit.Area;
	}
	
	/// <summary>
	/// Must run before StartAttack so that the loop uses the record's interval rather than the
	/// 2-second default.
	/// </summary>
	public void SetParameter(MasterUnitDto dto)
	{
		UnitId = dto.id;
		prefabName = dto.unitPrefab;
		finisherName = dto.finisherPrefab;
		Type = dto.type;
		Power = dto.attack;
		SetMaxHitPoint(dto.hitPoint);
		
		attackInterval = dto.attackInterval;
		
		LoadAttackVoxelPrefab(dto.attackPrefab);
		
		LoadFinisher(dto);
	}
	
	/// <summary>
	/// The finisher is a separate scene object, and its instance is named after the prefab. It gets
	/// the same master record as this unit.
	/// </summary>
	void LoadFinisher(MasterUnitDto dto)
	{
		string path = ResourcePath.FINISHER_PREFAB + finisherName;
		GameObject prefab = Resources.Load(path) as GameObject;
		finisherObject = (GameObject)GameObject.Instantiate(prefab);
		finisherObject.name = prefab.name;
		finisher = finisherObject.GetComponent<BaseFinisher>();
		finisher.SetData(dto);
	}
	
	
	#region Asset
	
	public static GameObject GetVoxelPrefab(string prefabName)
	{	
		var path = ResourcePath.VOXEL_PREFAB_UNIT + prefabName;
		return Resources.Load(path) as GameObject;
	}
	
	
	public void Load()
	{
		// If no prefab name was set, it is read from the master record for the current UnitId.
		if(prefabName == string.Empty || prefabName == null)
		{	
			UnitDao dao = new UnitDao();
			MasterUnitDto dto = dao.Get(UnitId);
			prefabName = dto.unitPrefab;
		}
		
		GameObject prefab = GetVoxelPrefab(prefabName);

		CreateUnitObejct(prefab,Tags.UNIT);
	}
	
	#endregion
	
	/// <summary>
	/// The first attack comes one full interval after this call, not at once.
	/// </summary>
	public void StartAttack()
	{
		Invoke("Attack",attackInterval);
	}
	
	protected override void Die ()
	{
		base.Die ();
		// The death voice is picked by unit id, formatted into the voice path.
		Voice.Play(string.Format(SoundPath.VOICE_DEAD,UnitId));
		BattleUnitManager.Instance.RemoveAllyUnit(this);
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// Enemy bullets are recognised by object name, and they hurt only the ally they were aimed at.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		string name = other.name;
		
		if(name == "EnemyBullet")
		{
			EnemyBullet bullet = other.gameObject.GetComponent<EnemyBullet>();
			
			if(bullet.Target == this)
			{	
				Battle.Instance.DamageToAlly(bullet.Shooter,this);
			}
		}
	}
	
	/// <summary>
	/// Attack reschedules itself on every path except death, so the loop stops only when the unit
	/// is dead. A skipped turn waits the full interval, while the speed-up halves it only after a
	/// real attack, for example 2 s to 1 s.
	/// </summary>
	public void Attack()
	{
		if(state == UnitState.Dead)
			return;
		
		if(!IsAttackable())
		{
			Invoke("Attack",attackInterval);
			return;
		}
		
		Jump();
		Battle.Instance.AttackToEnemy(this);
		
		float interval = speedUp ? attackInterval/2 : attackInterval;
		
		Invoke("Attack",interval);
	}
	
	public bool IsAttackable()
	{
		if(state == UnitState.Dead || finisherFiring)
			return false;
		
		if(Battle.Instance.Fever || Battle.Instance.GemeOver || Battle.Instance.IsGameClear)
		{
			return false;
		}
		
		return true;
	}
	
	
	/// <summary>
	/// While the finisher flag is set, IsAttackable returns false, so the Attack loop keeps running
	/// but does nothing until CompleteFinisher clears the flag.
	/// </summary>
	public void SetFinisherState()
	{
		state = UnitState.Finisher;
		finisherFiring = true;
	}
	
	public void CompleteFinisher()
	{
		state = UnitState.Wait;
		finisherFiring = false;
	}
	
	public void SetSpeedUp(bool value)
	{
		speedUp = value;
	}
}
