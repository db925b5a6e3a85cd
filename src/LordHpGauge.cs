/*
 * Gauge registered with BattleUIManager and hidden at start; it shows a 0 to 1 value as a
 * truncated whole percent, so 0.756 becomes 75.
 */
using UnityEngine;

public class LordHpGauge : GaugeBase {

	EnergyBar energyBar;

	protected override void OnAwake(){
		base.OnAwake();
		energyBar = GetComponent<EnergyBar>();
		gameObject.SetActive(false);
		BattleUIManager.Instance.lordHpGauge = this;
	}
	
	public override void SetValue( float value ){
		energyBar.SetValueCurrent((int)(value*100.0f));
	}
}
