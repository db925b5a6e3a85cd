/*
 * Runs the player's cannon, which fires when the battle raises a FIRE event. In normal play one
 * pooled player bullet is fired from the cannon, and then firing is locked until attackInterval
 * has passed. During fever a fever bullet is fired from the fever field's shoot point with no
 * lock. Initialize takes HP and the interval from the player's saved cannon data. Enemy bullets
 * aimed at the player hurt only while the player is not moving.
 */
using UnityEngine;
using System;
using Generic;
using Generic.Events;
using Generic.DataStore;

public class PlayerUnit : UnitBase
{
	bool attackable;
	
	[Range(0,2)]
	public float attackInterval = 300f;
	
	public PlayerUnit () : 
            base (UnitKind.PLAYER)
	{
		// The player always starts in the south area, and AllyUnit copies this area on wake-up.
		Area = BattleFieldAreaType.SOUTH;
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
		attackable = true;
		
		BattleUnitManager.Instance.PlayerUnit = this;
		
		Battle.Instance.AddListener(BattleEvent.FIRE,new EventListener(OnFire));
	}
	
	public override void Initialize ()
	{
		SetMaxHitPoint(Player.GetCannonDurability());
		// Replaces the inspector value with the player's cannon data.
		attackInterval = Player.GetCannonAttackInterverl();
		SetHitPointGauge(BattleUIManager.Instance.playerHitPointGauge);
	}
	
	void OnFire(IEvent e)
	{
		if(Battle.Instance.Fever)
		{	
			FireFeverBullet();
		}
		else
		{
			FireBullet();
		}
	}
	
	public bool IsAttackable()
	{
		return attackable;
	}
	
	void FireBullet()
	{	
		if(!attackable)
			return;
		
		attackable = false;
		
		GameObject prefab = BattleObjectManager.Instance.prefabs.playerBullet;
		FastPool fastPool = FastPoolManager.GetPool(prefab,true); 
        GameObject bullet = (GameObject)fastPool.FastInstantiate(); 
        // The units' trigger handlers match bullets by object name, so the pooled instance takes
        // the prefab's name.
        bullet.name = prefab.name;
		
		bullet.transform.position = transform.position;
		PlayerBullet bulletScript = bullet.GetComponent<PlayerBullet>();
		bulletScript.Fire();
		
    	// The lock is released by OnCompleteAttackInterval, so at most one normal shot is fired
    	// per interval.
    	Invoke("OnCompleteAttackInterval",attackInterval);
	}
	
	void OnCompleteAttackInterval()
	{
		attackable = true;
	}
	
	void FireFeverBullet()
	{
		GameObject prefab = BattleObjectManager.Instance.prefabs.feverBullete;
		FastPool fastPool = FastPoolManager.GetPool(prefab,true); 
        GameObject bullet = (GameObject)fastPool.FastInstantiate(); 
        bullet.name = prefab.name;
		
		bullet.transform.position = BattleObjectManager.Instance.feverTimeField.shootPoint.transform.position;
		FeverBullet bulletScript = bullet.GetComponent<FeverBullet>();
		bulletScript.Fire();
	}
	
	void OnTriggerEnter(Collider other) 
	{
		string name = other.name;
		
		if(name == "EnemyBullet")
		{
			EnemyBullet bullet = other.gameObject.GetComponent<EnemyBullet>();
			
			Player player = BattleObjectManager.Instance.player;

			// Hits are ignored while the player object is moving.
			if(bullet.Target == this && !player.Moving)
			{
				Battle.Instance.DamageToPlayer(bullet,this);
			}
		}
	}
	
	protected override void Die ()
	{	
		base.Die();
		Battle.Instance.DiePlayer();
	}
	
	public void Revive()
	{	
		// Math.Ceiling(4.5) is 5, so each revive passes 5 to RecoveryHitPoint before reactivating
		// the unit.
		int point = (int)Math.Ceiling(4.5);
		RecoveryHitPoint(point);
		state = UnitState.Wait;
		gameObject.SetActive(true);
	}
}
