/*
 * Text label that rewrites the castle's HP percentage on every UPDATE_CASTLE_HP event, subscribing
 * in Start.
 */
using UnityEngine;
using Generic.Events;
using Generic.UI;

public class CastleHpPercentage : BaseTextBehaviour {

	void Start() {
		Battle.Instance.AddListener(BattleEvent.UPDATE_CASTLE_HP , OnUpdateCastleHp );
	}

	void OnUpdateCastleHp( IEvent e ){
		Castle castle = BattleObjectManager.Instance.castle;
		// The float is printed as is, so 42.5 becomes "42.5%" with no rounding.
		float t = castle.GetHitPointPercentage();
		// Shows the remaining HP in percent.
		SetText( t.ToString() + "%");
	}
}
