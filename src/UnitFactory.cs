/*
 * Builds an ally unit from master data. It loads the unit record by ID, picks a prefab by range
 * type, sets up the instance and binds its hit point gauge to the matching battle UI icon.
 */
using UnityEngine;

public class UnitFactory {
	public AllyUnit Create(int unitId) {
		UnitDao dao = new UnitDao();
		MasterUnitDto unit = dao.Get(unitId);

		//近接戦闘か、遠距離戦闘かなどでプレハブ名が変わる
		string path = ResourcePath.UNIT_PREFAB;
		// SHORT_RANGE and MIDDLE_RANGE have their own prefabs, and every other type falls back to
		// LongRangeUnit.
		if (unit.type == UnitType.SHORT_RANGE) {
			path += "ShortRangeUnit";
		} else if (unit.type ==UnitType.MIDDLE_RANGE){
			path += "MiddleRangeUnit";
		} else {
			path += "LongRangeUnit";
		}

		GameObject prefab = Resources.Load(path) as GameObject;
		GameObject gameObject = Object.Instantiate(prefab) as GameObject;
		gameObject.name = prefab.name;
		AllyUnit allyUnit = gameObject.GetComponent<AllyUnit>();
		
		//ヒットポイントのセット
		allyUnit.SetParameter(unit);
		allyUnit.transform.Rotate(Vector3.up, 180f);
		allyUnit.Load();

		// Needs BattleUIManager.Instance to have an icon for unit.id.
		BattleUnitIcon icon = BattleUIManager.Instance.unitIconList.GetIcon(unit.id);

		allyUnit.SetHitPointGauge(icon.AllyHitPointGauge);

		return allyUnit;
	}
}
