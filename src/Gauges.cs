/*
 * Container whose Show and Hide toggle every child gauge at once. HideGauges and ShowGauges
 * instead visit the enemies and lords in the player's current area and toggle each unit's own
 * hit-point gauge.
 */
using Generic.UI;
using System.Collections.Generic;

public class Gauges : BaseUIBehaviour
{
	protected override void OnAwake()
	{
		base.OnAwake();
		
		BattleUIManager.Instance.gauges = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void HideGauges()
	{
		PlayerUnit playerUnit = BattleUnitManager.Instance.PlayerUnit;
		// Units in other areas keep their current gauge state.
		List<UnitBase> list = BattleUnitManager.Instance.GetEnemyAndLordList(playerUnit.Area);
		foreach (UnitBase unit in list) {
			unit.HideHitPointGauge();
		}
	}
	
	public void ShowGauges()
	{
		int area = BattleUnitManager.Instance.PlayerUnit.Area;
		List<UnitBase> list = BattleUnitManager.Instance.GetEnemyAndLordList(area);
		foreach (UnitBase unit in list) {
			unit.ShowHitPointGauge();
		}
	}
}
