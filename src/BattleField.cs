/*
 * Maps area type ids to the BattleFieldArea components of four compass areas and routes units into
 * them. On awake it builds that table, registers itself with BattleObjectManager and listens to
 * Battle for summon and fever start/end events. Summoned allies join the area the player unit is
 * in, and enemies join their own area. The field hides while fever time runs and shows again when
 * it ends.
 */
using UnityEngine;
using System.Collections.Generic;
using Generic;
using Generic.Events;

public class BattleField : BaseMonoBehaviour {
	public GameObject EastArea;
	public GameObject SouthArea;
	public GameObject WestArea;
	public GameObject NorthArea;

	public GameObject UpperArea;
	public GameObject MiddleArea;
	public GameObject LowerArea;

	/// <summary>
	/// Only the EAST, SOUTH, WEST and NORTH keys are filled, so GetArea with any other id throws
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<int, BattleFieldArea> table;

	//Use this for initialization
	protected override void OnAwake () {
		base.OnAwake();
		table = new Dictionary<int, BattleFieldArea>();
		table[BattleFieldAreaType.EAST] = EastArea.GetComponent<BattleFieldArea>();
		table[BattleFieldAreaType.SOUTH] = SouthArea.GetComponent<BattleFieldArea>();
		table[BattleFieldAreaType.WEST] = WestArea.GetComponent<BattleFieldArea>();
		table[BattleFieldAreaType.NORTH] = NorthArea.GetComponent<BattleFieldArea>();
		BattleObjectManager.Instance.battleField = this;
		Battle.Instance.AddListener(BattleEvent.SUMMON, OnSummon);
		Battle.Instance.AddListener(BattleEvent.START_FEVER_TIME, OnStartFeverTime);
		Battle.Instance.AddListener(BattleEvent.END_FEVER_TIME, OnEndFeverTime);
	}

	private void OnSummon(IEvent e) {
		BattleEvent be = e as BattleEvent;
		BattleFieldArea area = GetArea(BattleUnitManager.Instance.PlayerUnit.Area);
		AllyUnit unit = BattleUnitManager.Instance.GetAllyUnit(be.UnitId) as AllyUnit;
		area.AddUnit(unit);
	}

	private void OnEndFeverTime(IEvent e) {
		gameObject.SetActive(true);
	}

	private void OnStartFeverTime(IEvent e) {
		gameObject.SetActive(false);
	}

	public BattleFieldArea GetArea(int AreaType) {
		return table[AreaType];
	}
	
	public void AddEnemyUnit(EnemyUnit unit) {
		BattleFieldArea area = GetArea(unit.Area);
		area.AddEnemyUnit(unit);
	}

	/// <summary>
	/// SHORT_RANGE hits the lower area, MIDDLE_RANGE the middle, and every other unit type the
	/// upper area.
	/// </summary>
	public Vector3 GetFinisherImpactPoint(int unitType) {
		if ( unitType == UnitType.SHORT_RANGE ) {
			return LowerArea.transform.position;
		} else if ( unitType == UnitType.MIDDLE_RANGE ) {
			return MiddleArea.transform.position;
		} else {
			return UpperArea.transform.position;
		}
	}
}
