/*
 * Runs the stage lord, which cannot be damaged and instead fills a fever gauge. It starts hidden,
 * and when Appear is called it shows up at a random entry of the stage layout. Each player-bullet
 * hit, while the battle allows it, raises the gauge by one step of the stage's feverAttackCount.
 * Reaching the count resets the gauge and starts the fever effect. Its follow gauge shows the
 * fever count, not HP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Generic.Util;
using UnityEngine;

public class LordUnit : UnitBase
{
	public string prefabName;
	
	float attackInterval;
	
	Vector3 initialPosition;
	int initialArea;
	
	FeverCountGauge feverCountGauge;
	
	List<MasterStageLayoutDto> layout;
	
	/// <summary>
	/// Whether the lord is currently shown. The gauge is shown only while this is true.
	/// </summary>
	bool show;
	int hitCount;
	int ferverHitCount;
	
    public LordUnit () : 
            base (UnitKind.LORD)
	{
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
		
		BattleUnitManager.Instance.LordUnit = this;
		
		feverCountGauge = BattleUIManager.Instance.CreateFeverCountGauge();
		feverCountGauge.SetFollowObject(gameObject);
		feverCountGauge.SetValue(0);
		feverCountGauge.Hide();
		
		// Starts inactive, so the lord receives no triggers until Appear or Show activates it.
		Hide();
	}
	
	/// <summary>
	/// Empty, so HP changes never reach any gauge for this unit.
	/// </summary>
	protected override void SetHpGaugeValue (float value)
	{
	}
	
	public override void ShowHitPointGauge ()
	{	
		if(Battle.Instance.IsLordDown)
			return;
		
		if(show && !IsDead() && IsPlayerArea())
		{
			feverCountGauge.Show();
		}
	}
	
	public override void HideHitPointGauge ()
	{
		feverCountGauge.Hide();
	}
	
	/// <summary>
	/// The stats come from the first layout entry, and the whole list is kept as the set of
	/// possible spawn points. With an empty or null layout nothing is set, and Appear later refuses
	/// to run.
	/// </summary>
	public void SetParameter(List<MasterStageLayoutDto> layout,MasterStageDto stage)
	{
		if(layout == null || layout.Count == 0)
		{
			return;
		}
			
		this.layout = layout;
		LordUnitDao dao = new LordUnitDao();
		MasterLordUnitDto dto = dao.Get(layout[0].unitId);
		UnitId = dto.id;
		prefabName = dto.unitPrefab;
		Type = dto.type;
		
		ferverHitCount = stage.feverAttackCount;
	}
	
	#region Asset
	
	public void Load()
	{
		if(prefabName == string.Empty || prefabName == null)
		{	
			LordUnitDao dao = new LordUnitDao();
			MasterLordUnitDto dto = dao.Get(UnitId);
			prefabName = dto.unitPrefab;
		}

		string path = ResourcePath.VOXEL_PREFAB_LORD+prefabName;
	    GameObject prefab = Resources.Load(path) as GameObject;

		CreateUnitObejct(prefab,Tags.ENEMY_UNIT);
 	}
	
	#endregion
	
	public void Appear()
	{
		if(IsDead() || Battle.Instance.IsLordDown || layout == null || Battle.Instance.GemeOver || Battle.Instance.IsGameClear)
			return;	
		
		// A random layout entry sets both the area and the position, so each appearance can be in
		// a different area.
		int index = MathUtil.Random(0,layout.Count);
		MasterStageLayoutDto dto = layout[index];
		Area = dto.area;
		SetPosition(new Vector3(dto.x,dto.y,dto.z));
		Show();
	}
	
	public void Show()
	{
		if(IsDead() || Battle.Instance.IsLordDown)
			return;	
		
		show = true;
		gameObject.SetActive(true);
		ShowHitPointGauge();
		SE.Play(SoundPath.SE_ADVENT);
	}
	
	public void Hide()
	{	
		show = false;
		gameObject.SetActive(false);
		HideHitPointGauge();
	}
	
	void OnTriggerEnter(Collider other) 
	{
		string name = other.name;
		
		if(name == "PlayerBullet")
		{
			PlayerBullet bullet = other.gameObject.GetComponent<PlayerBullet>();
			
			if(!bullet.used)
			{
				OnHitAttack();
				SE.Play(SoundPath.SE_HIT_ENEMY);
				bullet.used = true;
			}
		}
	}
	
	void OnHitAttack()
	{
		if(!Battle.Instance.IsLordReceivableDamage())
		{
			return;
		}
		
		hitCount ++;
		
		// With feverAttackCount 10, the fourth counted hit sets the gauge to 0.4, and the tenth
		// resets it to 0 and starts the fever effect.
		feverCountGauge.SetValue((float)hitCount/ferverHitCount);
		
		if(hitCount >= ferverHitCount)
		{
			hitCount = 0;
			feverCountGauge.SetValue(0);
			Battle.Instance.StartFeverEffect();
		}
	}
	
	/// <summary>
	/// Empty, so the lord's HP never changes through Damage.
	/// </summary>
	public override void Damage (int value)
	{
	}
}
