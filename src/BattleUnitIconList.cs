/*
 * Row of party icons: it registers itself with BattleUIManager, hides the whole row during fever
 * time, and maps party slots onto its child BattleUnitIcons in hierarchy order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Generic;
using Generic.Events;

public class BattleUnitIconList : BaseMonoBehaviour {

	List<BattleUnitIcon> unitIcons;


	protected override void OnAwake(){
		base.OnAwake();
		BattleUIManager.Instance.unitIconList = this;
		Battle.Instance.AddListener(BattleEvent.START_FEVER_TIME , OnStartFeverTime );
		Battle.Instance.AddListener(BattleEvent.END_FEVER_TIME , OnEndFeverTime );
	}

	public override void Initialize(){
		unitIcons = new List<BattleUnitIcon>();
		Dictionary<int, MasterUnitDto> items = Party.Instance.Member;
		int n = gameObject.transform.childCount;
		for( int i=0; i<n; ++i ){
			Transform childTransform = gameObject.transform.GetChild(i);
			BattleUnitIcon icon = childTransform.gameObject.GetComponent<BattleUnitIcon>();
			unitIcons.Add(icon);
		}
		// アイコンを初期化
		n = items.Count;
		// Child i gets slot key i+1 for i below the member count. With members keyed 1, 2 and 4,
		// only slots 1 to 3 are checked, so the third icon keeps unitId 0. This expects at least
		// as many child icons as party entries.
		for( int i=0; i<n; ++i ){
			int slot = i+1;
			BattleUnitIcon icon = unitIcons[i];
			if( items.ContainsKey(slot) ){
				icon.SetUnit(items[slot].id);
			}
		}
	}

	void OnEndFeverTime( IEvent e ){
		gameObject.SetActive(true);
		
	}
	void OnStartFeverTime( IEvent e ){
		gameObject.SetActive(false);
	}
	public BattleUnitIcon GetIcon( int unitId ){

		// First throws if no icon has this id.
		return unitIcons.Where( icon => icon.UnitId == unitId).First();

	}
}
