/*
 * Party slot button that runs one ally's summon, finisher and revive cycle as a small state
 * machine. A click in Wait with no living unit summons it, and the SUMMON event for this unitId
 * moves the icon to Charge. Update fills the finisher gauge until it is full (FinisherWait), and a
 * click then fires the finisher and starts charging again. A DEAD_ALLY_UNIT event greys the icon
 * and enters Dead, where a ten-second recovery bar must fill before Wait returns. Attack speed-up
 * buffs run on a separate countdown that Update drains alongside these states.
 */
using UnityEngine;
using UnityEngine.UI;
using Generic.Events;
using Generic.UI;

public class BattleUnitIcon : BaseUIBehaviour {
	public GameObject finisherGaugeObject;
	public GameObject hitPointGaugeObject;
	public GameObject recoveryGaugeObject;
	public GameObject buttonObject;
	public GameObject buffEffectObject;
	public Image finisherGaugeMaxIcon;

	public int UnitId { get { return unitId; }}
	public AllyHitPointGauge AllyHitPointGauge { get { return hitPointGauge; }}

	/// <summary>
	/// Numbering starts at 1, so the zero default is not a named state; OnAwake sets Wait before
	/// any use.
	/// </summary>
	protected enum IconState
	{
		Initialize = 1, 
		Wait,			// 初期
		Charge,			// フィニッシュチャージ中
		FinisherWait,	// フィニッシュチャージ完了
		Dead,			// 死亡
	};

	const float RECOVER_TIME = 10.0f;

	int unitId;
	IconState state;
	AllyHitPointGauge hitPointGauge;
	Slider finisherGaugeSlider;
	EnergyBar recoveryGaugeBar;
	CharacterIconImage iconImage;
	Color iconColor;
	float gaugeTime;
	float recoverTime;
	/// <summary>
	/// Seconds of speed-up left; repeated START_ATTACK_SPEED_UP events add to it, so buffs stack in
	/// length.
	/// </summary>
	float speedUpTime;
	Button button;

	void Update(){
		if( state == IconState.Charge ){
			AddFinisherGaugeTime();
		}
		else if( state == IconState.Dead ){
			AddRecoverTime();
		}
		if( speedUpTime > 0 ){
			UpdateSpeedUpTime();
		}
	} 
	void UpdateSpeedUpTime(){
		speedUpTime-= Time.deltaTime;
		// The countdown is clamped to zero, and the speed-up flag and buff effect are turned off
		// only if the ally unit still exists.
		if( speedUpTime <= 0 ) {
			speedUpTime = 0;
			AllyUnit allyUnit = BattleUnitManager.Instance.GetAllyUnit( unitId ) as AllyUnit;
			if( allyUnit == null ) return;
			allyUnit.SetSpeedUp(false);
			buffEffectObject.SetActive(false);
		}
	}
	
	void AddFinisherGaugeTime(){

		gaugeTime += Time.deltaTime;
		// If the charge time were 5, after 5.02 seconds the time is clamped to 5, the gauge shows
		// 1, and the charge sound plays once on the switch to FinisherWait.
		if( gaugeTime > GameConfig.FINISHER_GAUGE_CHARGE_TIME ) {
			gaugeTime = GameConfig.FINISHER_GAUGE_CHARGE_TIME;
			finisherGaugeMaxIcon.enabled = true;
			state = IconState.FinisherWait;
			SE.Play(SoundPath.SE_CHARGE,true);
		}
		SetFinisherGaugeValue(gaugeTime/GameConfig.FINISHER_GAUGE_CHARGE_TIME );
	}
	void AddRecoverTime(){
		
		recoverTime += Time.deltaTime;
		// The bar shows progress toward RECOVER_TIME, so 4 seconds dead gives 0.4; past 10 seconds
		// the icon turns white and returns to Wait.
		recoveryGaugeBar.SetValueF( recoverTime/RECOVER_TIME );
		
		if( recoverTime > RECOVER_TIME ) {
			state = IconState.Wait;
			recoveryGaugeBar.SetValueF(0);
			iconImage.SetColor(ColorUtil.White);
			recoverTime = 0;
		}
	}
	protected override void OnAwake(){
		base.OnAwake();
		
		finisherGaugeSlider = finisherGaugeObject.GetComponent<Slider>();
		hitPointGauge = hitPointGaugeObject.GetComponent<AllyHitPointGauge>();
		recoveryGaugeBar = recoveryGaugeObject.GetComponent<EnergyBar>();
		iconImage = base.gameObject.GetComponentInChildren<CharacterIconImage>();
		button = buttonObject.GetComponent<Button>();
		button.onClick.AddListener(OnClick);
		buffEffectObject.SetActive(false);

		finisherGaugeMaxIcon.enabled = false;
		state = IconState.Wait;
		Battle.Instance.AddListener(BattleEvent.SUMMON , OnSummon );
		Battle.Instance.AddListener(BattleEvent.DEAD_ALLY_UNIT , OnDeadAllyUnit );
		Battle.Instance.AddListener(BattleEvent.START_ATTACK_SPEED_UP , OnStartAttackSpeedUp );
	}

	void OnStartAttackSpeedUp( IEvent e ){
		AllyUnit allyUnit = BattleUnitManager.Instance.GetAllyUnit( unitId ) as AllyUnit;
		if( allyUnit == null ) return;
		speedUpTime += GameConfig.ATTACK_SPEED_UP_TIME;
		allyUnit.SetSpeedUp(true);
		buffEffectObject.SetActive(true);
	}

	void OnSummon( IEvent e ){
		BattleEvent battleEvent = e as BattleEvent;
		// Every icon receives every SUMMON and DEAD_ALLY_UNIT event, so each handler ignores
		// events meant for other unit ids.
		if( battleEvent.UnitId != unitId ) return;
		state = IconState.Charge;
	}
	void OnDeadAllyUnit( IEvent e ){
		
		BattleEvent battleEvent = e as BattleEvent;
		if( battleEvent.UnitId != unitId ) return;
			
		buffEffectObject.SetActive(false);
		Debug.Log( "BattleUnitIcon.OnDeadAllyUnit unitId=" + battleEvent.UnitId );
		finisherGaugeMaxIcon.enabled = false;
		SetFinisherGaugeValue(0);
		iconColor = ColorUtil.DimGray;
		iconImage.SetColor(iconColor);
		recoveryGaugeBar.SetValueF(0);
		state = IconState.Dead;
		
	}
	public void SetFinisherGaugeValue( float value ){
		finisherGaugeSlider.value = value;
	}
	public void SetUnit( int unitId ){
		this.unitId = unitId;
		iconImage.Load(unitId);
	}
		
	public void OnClick(){

		// Zero means SetUnit was never called for this icon, so the slot has no unit.
		if( unitId == 0 ) return ;
		if( Battle.Instance.IsGameClear || Battle.Instance.GemeOver ) return;

		UnitBase unitBase = BattleUnitManager.Instance.GetAllyUnit( unitId );
		// A summon needs both Wait and no living unit for this id, so a dead unit stays blocked
		// until its recovery finishes.
		if( unitBase == null && state == IconState.Wait ){
			
			gaugeTime = 0;
			SetFinisherGaugeValue(0);
			hitPointGauge.SetValue(1.0f);
			Battle.Instance.Summon(unitId);
			SE.Play(SoundPath.SE_SUMMON,true);
			Voice.Play( string.Format(SoundPath.VOICE_SUMMON, unitId) , true );
		}
		else if( state == IconState.FinisherWait ){
			state = IconState.Charge;
			finisherGaugeMaxIcon.enabled = false;
			gaugeTime = 0;
			SetFinisherGaugeValue(0);
			Battle.Instance.FireFinisher(unitId);
			Voice.Play( string.Format(SoundPath.VOICE_FINISHER, unitId) , true );
			SE.Play(SoundPath.SE_FINISHER_MOVE,true);
		}
	}
}
