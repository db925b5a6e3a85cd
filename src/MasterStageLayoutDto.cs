/*
 * One placement row: a stage id, a type, a unit id, an area and an x, y, z position, copied from
 * MasterStageLayoutEntity.Param.
 */
using UnityEngine;

public class MasterStageLayoutDto
{
	public int stageId;
	public int type;
	public int unitId;
	public int area;
	public float x;
	public float y;
	public float z;

	public MasterStageLayoutDto ()
	{
	}

	public void SetParam (MasterStageLayoutEntity.Param param)
	{
		stageId = param.stageId;
		type = param.type;
		unitId = param.unitId;
		area = param.area;
		x = param.x;
		y = param.y;
		z = param.z;
	}
}
