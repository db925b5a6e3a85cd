/*
 * Runs one enemy unit. On wake-up it registers itself, starts a randomised attack loop and creates
 * a floating HP gauge that is shown only in the player's area. SetParameter fills the stats and
 * the spawn point from the master and layout records. On death the unit is not removed: after 10
 * seconds Recovery puts it back at its spawn point at full HP. It stands back up 3 seconds after
 * landing on the ground while knocked down. It takes damage from player bullets and aimed bullets,
 * and it resets its position when it touches an outside-tagged trigger.
 */
using System;
using Generic;
using Generic.Util;
using UnityEngine;

public class EnemyUnit : UnitBase
{
	public string prefabName;
	
	float attackInterval;
	
	Vector3 initialPosition;
	int initialArea;
	
	/// <summary>
	/// Created in OnAwake and used by SetParameter, so OnAwake must run before SetParameter.
	/// </summary>
	EnemyHitPointGauge hitPointGauge;
	
	Timer timer;
	
	BoxCollider boxCollider;
	
	/// <summary>
	/// Set while the stand-up tween runs. It blocks a second stand-up and blocks jumping.
	/// </summary>
	bool standUpAnimation;
	
	Rigidbody rigidbodyComponent;
	
	int gender;
	
	public EnemyUnit ()
        : base(UnitKind.ENEMY_UNIT)
	{
		UnitId = 1;
	    prefabName = "enemy001";
		attackInterval = 3f;
		initialPosition = new Vector3();
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
		
		timer = GetComponent<Timer>();
		boxCollider = GetComponent<BoxCollider>();
		rigidbodyComponent = GetComponent<Rigidbody>();
		
		BattleUnitManager.Instance.AddEnemyUnit(this);
		StartAttack();
		
		hitPointGauge = BattleUIManager.Instance.CreateEnemyHitPointGauge();
		SetHitPointGauge(hitPointGauge);
		hitPointGauge.SetFollowObject(gameObject);
		if(!IsPlayerArea())
		{
			HideHitPointGauge();
		}
	}
	
	public void SetParameter(MasterEnemyUnitDto dto,MasterStageLayoutDto stageLayoutDto)
	{
		UnitId = dto.id;
		prefabName = dto.unitPrefab;
		Type = dto.type;
		Area = stageLayoutDto.area;
		Power = dto.attack;
		gender = dto.gender;
		SetMaxHitPoint(dto.hitPoint);
		hitPointGauge.SetIcon(Type);
		
		attackInterval = dto.attackInterval;
		
		// The area and position are kept so that SetInitialPosition can restore them after a
		// fall-out or a recovery.
		initialArea = stageLayoutDto.area;
		initialPosition = new Vector3(stageLayoutDto.x,stageLayoutDto.y,stageLayoutDto.z);
		
		LoadAttackVoxelPrefab(dto.attackPrefab);
	}
	
	/// <summary>
	/// Stops any running tween and clears the velocity before the move, so nothing carries the unit
	/// away from its spawn point.
	/// </summary>
	public void SetInitialPosition()
	{
		iTween.Stop(gameObject);
		Area = initialArea;
		rigidbodyComponent.velocity = Vector3.zero;
		SetPosition(initialPosition);
	}
	
	#region Asset
	
	public void Load()
	{
		if(prefabName == string.Empty || prefabName == null)
		{	
			EnemyUnitDao dao = new EnemyUnitDao();
			MasterEnemyUnitDto dto = dao.Get(UnitId);
			prefabName = dto.unitPrefab;
		}

		string path = ResourcePath.VOXEL_PREFAB_ENEMY+prefabName;
	    GameObject prefab = Resources.Load(path) as GameObject;
		
		CreateUnitObejct(prefab,Tags.ENEMY_UNIT);
	}
	
	#endregion
	
	public void StartAttack()
	{
		// Each wait is the base interval plus a random offset, so enemies with the same interval
		// do not fire in step.
		float interval = attackInterval + MathUtil.Random(0,3);
		Invoke("Attack",interval);
	}
	
	bool IsFamale()
	{
		return gender == UnitGender.FEMALE;
	}
	
	protected override void Die ()
	{
		if(IsFamale())
		{			
			Voice.Play(SoundPath.VOICE_ENEMY_FAMALE_DEAD);
		}
		else
		{
			Voice.Play(SoundPath.VOICE_ENEMY_MALE_DEAD);
		}
		
		// A unit that is already dead returns here, so base.Die and the 10-second Recovery are
		// scheduled only once per death.
		if(state == UnitState.Dead)
			return;
		
		base.Die();
		Invoke("Recovery",10f);
	}
	
	public void Attack()
	{
		if(state == UnitState.Dead)
			return;
		
		if(!IsAttackable())
		{
			StartAttack();
			return;
		}
		
		// The jump happens only when the battle accepts the shot, but the next attack is scheduled
		// either way.
		if(Battle.Instance.FireEnemy(this))
		{
			Jump();
		}
		
		StartAttack();
	}
	
	public bool IsAttackable()
	{
		if(state == UnitState.Dead)
			return false;
		
		if(boxCollider.gameObject == null)
			return false;
		
		if(Battle.Instance.Fever || Battle.Instance.GemeOver || Battle.Instance.IsGameClear)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// The IsInvoking check avoids starting a second attack loop if an Invoke is still pending. The
	/// gauge and the arrival sound are held back while fever time runs.
	/// </summary>
	public override void Recovery ()
	{
		base.Recovery ();
		SetInitialPosition();
		if(!IsInvoking())
		{
			StartAttack();
		}
		SetHpGaugeValue(100);
		if(!Battle.Instance.Fever)
		{
			ShowHitPointGauge();
		}
		if(!Battle.Instance.Fever)
		{
			SE.Play(SoundPath.SE_ADVENT);
		}
	}
	
	/// <summary>
	/// Only a living enemy in the player's area shows its gauge, whoever asks for it.
	/// </summary>
	public override void ShowHitPointGauge()
	{
		if(!IsDead() && IsPlayerArea())
		{
			base.ShowHitPointGauge();
		}
	}
	
	void OnCollisionEnter(Collision collision) 
	{
	   if(collision.gameObject.tag == Tags.GROUND)
	   {
			StartStandUpTimer();
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		string name = other.name;
		
		if(name == "PlayerBullet")
		{
			PlayerBullet bullet = other.gameObject.GetComponent<PlayerBullet>();
			
			// The used flag makes one player bullet damage at most one unit, even if it overlaps
			// several.
			if(!bullet.used)
			{
				Battle.Instance.DamageToEnemy(null,this);
				bullet.used = true;
			}
		}
		else
		
		if(name == "Bullet")
		{
			Bullet bullet = other.gameObject.GetComponent<Bullet>();
			
			if(bullet.Target == this)
			{
				Battle.Instance.DamageToEnemy(bullet.Shooter,this);
			}
		}
		else
		if(other.tag == Tags.OUTSIDE)
		{
			SetInitialPosition();
		}
	}
	
	public override void Damage (int value)
	{
		base.Damage (value);
		SE.Play(SoundPath.SE_HIT_ENEMY);
	}
	
	void StartStandUpTimer()
	{
		// Ignored if there is no timer, if a stand-up countdown is already running, or if the unit
		// is not down.
		if(timer == null || timer.Moving || !IsDown())
			return;
		
		timer.onTimer += OnStandUpTimer;
		timer.StartTimer(3f);
	}
	
	void OnStandUpTimer()
	{
		// The handler unsubscribes itself, so each landing fires StandUp once.
		timer.onTimer -= OnStandUpTimer;
		timer.StopTimer();
		StandUp();
	}
	
	void StandUp()
	{
		if(standUpAnimation)
			return;
		
		standUpAnimation = true;
		
		// The rotation is reset before the tween lifts the unit 1 unit upward over 0.5 s.
		// OnStandUpComplete then clears the flag.
		gameObject.transform.rotation = Quaternion.identity;
		SetRotate();
		
		float time = 0.5f;
		iTween.MoveTo(gameObject,iTween.Hash("y",gameObject.transform.position.y+1,"oncomplete","OnStandUpComplete","time",time));
	}
	
	void OnStandUpComplete()
	{
		standUpAnimation = false;
	}
	
	protected override bool IsPossibleJump()
	{
		if(boxCollider.gameObject == null || standUpAnimation || IsDown())
			return false;
		
		return true;
	}
	
	public override bool IsAttackTarget()
	{
		if(IsDead())
			return false;
		
		return true;
	}
	
}
