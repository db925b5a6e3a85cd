/*
 * Registry of every battle unit, with queries that filter them by kind, area and type. The player
 * unit, the lord unit and each registered ally and enemy all go into one list, while the
 * fever-time lord is only kept in its own field. A scene-wide instance is found on first use and
 * forgotten when the object is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Generic;

public class BattleUnitManager : BaseMonoBehaviour
{
	private static BattleUnitManager instance;
	private PlayerUnit playerUnit;
	private LordUnit lordUnit;
	private FeverTimeLordUnit feverTimeLordUnit;
	List<UnitBase> units;
	
	public BattleUnitManager ()
	{
		units = new List<UnitBase>();
	}
	
	public PlayerUnit PlayerUnit
	{
		get { return playerUnit;}
		// Each assignment appends to the unit list, so setting the player twice leaves two
		// entries.
		set 
		{
			playerUnit = value;
			units.Add(value);
		}
	}
	
	public LordUnit LordUnit
	{
		get { return lordUnit;}
		set 
		{
			lordUnit = value;
			units.Add(value);
		}
	}
	
	public FeverTimeLordUnit FeverTimeLordUnit
	{
		get { return feverTimeLordUnit;}
		// Unlike the other setters, this one does not add the unit to the list, so the fever lord
		// never shows up in any query.
		set { feverTimeLordUnit = value;}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public static BattleUnitManager Instance
    {
       get
	    {
			if(instance == null)
	        {
	            // The instance is searched for lazily on each access while it is null, and
	            // OnDestroy resets it to null.
	            instance = (BattleUnitManager)FindObjectOfType(typeof(BattleUnitManager));
	        }
	        return instance;
	    }
    }
	
	public void AddAllyUnit(AllyUnit unit)
	{
		units.Add(unit);
	}
	
	public void RemoveAllyUnit(AllyUnit unit)
	{
		units.Remove(unit);
	}
	
	public UnitBase GetAllyUnit(int unitId)
	{
		// If several allies share an id, the one registered last is returned, and null is returned
		// when none matches.
		return units.Where(unit=>unit.Kind == UnitKind.ALLY_UNIT && unit.UnitId == unitId).LastOrDefault();
	}
	
	public List<UnitBase> GetAllyUnitList(int area)
	{
		return units.Where(unit=>unit.Kind == UnitKind.ALLY_UNIT && unit.Area == area).ToList();
	}

	public List<UnitBase> GetAllyUnitList(int area, int unitType)
	{
		return units.Where(unit=>unit.Kind == UnitKind.ALLY_UNIT && unit.Area == area && unit.Type == unitType).ToList();
	}
	
	public void AddEnemyUnit(EnemyUnit unit)
	{
		units.Add(unit);
	}
	
	public List<UnitBase> GetEnemyList()
	{
		return units.Where(unit=>unit.Kind == UnitKind.ENEMY_UNIT).ToList();
	}

	public List<UnitBase> GetEnemyList(int area)
	{
		return units.Where(unit=>unit.Kind == UnitKind.ENEMY_UNIT && unit.Area == area).ToList();
	}
	
	public List<UnitBase> GetEnemyList(int area, int unitType)
	{
		return units.Where(unit=>unit.Kind == UnitKind.ENEMY_UNIT && unit.Area == area && unit.Type == unitType).ToList();
	}
	
	public List<UnitBase> GetEnemyAndLordList(int area)
	{
		// Lords are counted in with the enemies here, so area-based targeting can pick the lord.
		return units.Where(unit=>(unit.Kind == UnitKind.ENEMY_UNIT || unit.Kind == UnitKind.LORD) && unit.Area == area).ToList();
	}
}
