/*
 * Runs the lord of fever time, a target that takes 1 damage and is knocked around with random spin
 * and velocity by each fever bullet. In Start it reads its id, prefab name, type and HP from the
 * first stage layout entry. Its HP is shown on the shared lord gauge, and its death ends fever
 * time and marks the lord as down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Generic;
using Generic.Util;
using Generic.Events;

public class FeverTimeLordUnit : UnitBase
{
	public string prefabName;
	
	public GameObject TreasureEffectObject;
	
	TreasureEffect treasureEffect;
	
	Rigidbody rigidbodyComponent;
	
    public FeverTimeLordUnit () : 
            base (UnitKind.FEVER_TIME_LORD)
	{
	}
	
	void Start()
	{
		// With an empty or null layout, SetParameter returns early and the unit keeps its default
		// stats.
		SetParameter(Battle.Instance.Stage.LoadUnitLayout);
		this.Load();
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
		
		treasureEffect = TreasureEffectObject.GetComponent<TreasureEffect>();
		rigidbodyComponent = GetComponent<Rigidbody>();
		// Stored only in the manager's dedicated field, not in its unit list.
		BattleUnitManager.Instance.FeverTimeLordUnit = this;
	}
	
	void SetParameter(List<MasterStageLayoutDto> layout)
	{
		if(layout == null || layout.Count == 0)
		{
			return;
		}

		LordUnitDao dao = new LordUnitDao();
		MasterLordUnitDto dto = dao.Get(layout[0].unitId);
		UnitId = dto.id;
		prefabName = dto.unitPrefab;
		Type = dto.type;
		SetMaxHitPoint(dto.hitPoint);
	}
	
	#region Asset
	
	public void Load()
	{
	}
	
	#endregion
	
	protected void HitBullet()
	{	
		Damage(1);
		treasureEffect.Play();
		
		// Random torque and a mostly sideways velocity with an upward part of 4 to 5 make each hit
		// send the lord tumbling.
		rigidbodyComponent.AddTorque(
			MathUtil.Random(10,20),
			MathUtil.Random(10,20),
			MathUtil.Random(10,20));
		
		Vector3 velocity;
		velocity = new Vector3();  
		velocity.x = MathUtil.Random(-10,20);
		velocity.y = MathUtil.Random(4,5);
		velocity.z = MathUtil.Random(-10,20);
		
		rigidbodyComponent.velocity = velocity;
		SE.Play(SoundPath.SE_FEVER_HIT);
		
	}
	
	protected override void Die ()
	{
		Voice.Play(SoundPath.VOICE_LOAD_DEAD);
		
		base.Die();
		// Setting IsLordDown also keeps the regular LordUnit from appearing or showing its gauge
		// afterwards.
		Battle.Instance.IsLordDown = true;
		
		BattleUIManager.Instance.knockout.Play();
		SE.Play(SoundPath.SE_KNOCKOUT);
		Battle.Instance.EndFeverTime();
	}
	
	protected override void SetHpGaugeValue (float value)
	{
		BattleUIManager.Instance.lordHpGauge.SetValue(value);
	}
	
	/// <summary>
	/// Clears the effect and puts the lord back at the world origin, upright.
	/// </summary>
	public void Reset()
	{
		treasureEffect.Reset();
		gameObject.transform.rotation = Quaternion.identity;
		gameObject.transform.position = Vector3.zero;
	}
	
	void OnTriggerEnter(Collider other) 
	{
		Debug.Log("FeverTimeLordUnit OnTriggerEnter");
		
		if(other.tag == Tags.BULLET)
		{
			FeverBullet bullet = other.GetComponent<FeverBullet>();
			
			// The flag on the bullet keeps one fever bullet from hitting twice, and the bullet is
			// deactivated at once after its hit.
			if(bullet.isHitComplete)
				return;
			
			bullet.isHitComplete = true;
			
			HitBullet();
			
			bullet.gameObject.SetActive(false);
			
			bullet.CreateGlitterEfect();
		}
	}
}
