/*
 * Builds an enemy from one stage layout entry. The master record's unit type picks the prefab:
 * short range, middle range, or long range for any other type. The factory instantiates that
 * prefab, names it after the prefab, then calls SetParameter and Load in that order.
 */
using UnityEngine;
using Generic.Util;

public class EnemyUnitFactory
{
	public EnemyUnitFactory ()
	{
	}
	
	public EnemyUnit Create(MasterStageLayoutDto stageLayoutDto)
	{
		EnemyUnitDao dao = new EnemyUnitDao();
		MasterEnemyUnitDto dto = dao.Get(stageLayoutDto.unitId);
		
		string path = ResourcePath.ENEMY_UNIT_PREFAB;
		
		if(dto.type == UnitType.SHORT_RANGE)
		{
			path += "ShortRangeEnemyUnit";
		}
		else
		if(dto.type == UnitType.MIDDLE_RANGE)
		{
			path += "MiddleRangeEnemyUnit";
		}
		else
		{
			path += "LongRangeEnemyUnit";
		}
		
		GameObject prefab = Resources.Load(path) as GameObject;
		GameObject gameObject = (GameObject)GameObject.Instantiate (prefab);
		gameObject.name = prefab.name;
		
		EnemyUnit script = gameObject.GetComponent<EnemyUnit>();
		script.SetParameter(dto,stageLayoutDto);
		script.Load();
		return script;
	}
	
	
}
