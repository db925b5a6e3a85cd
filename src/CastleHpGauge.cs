/*
 * Fills its EnergyBar with the castle's HP fraction each time Battle raises UPDATE_CASTLE_HP.
 */
using UnityEngine;
using Generic.Events;


public class CastleHpGauge : GaugeBase {
	
	EnergyBar energyBar;
	
	protected override void OnAwake(){
		base.OnAwake();
		energyBar = base.GetComponent<EnergyBar>();
		Battle.Instance.AddListener(BattleEvent.UPDATE_CASTLE_HP , OnUpdateCastleHp );
	}
	
	void OnUpdateCastleHp( IEvent e ){
		Castle castle = BattleObjectManager.Instance.castle;
		float t = castle.GetHpValue();
		energyBar.SetValueF(t);
	}
}
