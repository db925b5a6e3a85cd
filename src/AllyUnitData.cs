/*
 * Holds the unit id of one unit the user owns; the id defaults to zero.
 */
using UnityEngine;
using Generic.Util;

public class AllyUnitData
{
	private int unitId;

	public AllyUnitData (int unitId = 0)
	{
		this.unitId = unitId;
	}

	public int UnitId { get { return unitId; } }
}
