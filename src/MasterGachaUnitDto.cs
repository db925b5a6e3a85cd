/*
 * A gacha row holds a unit id and its ratio, copied from MasterGachaUnitEntity.Param.
 */
using UnityEngine;

public class MasterGachaUnitDto
{
	public int unitId;
	public int ratio;

	public MasterGachaUnitDto ()
	{
	}

	public void SetParam (MasterGachaUnitEntity.Param param)
	{
		unitId = param.unitId;
		ratio = param.ratio;
	}
}
