/// <summary>
/// Plain record for one lord unit row, shaped like the enemy record but without gender; SetParam
/// copies each field from MasterLordUnitEntity.Param.
/// </summary>
public class MasterLordUnitDto
{
	public int id;
	public int type;
	public int hitPoint;
	public int attack;
	public float attackInterval;
	public string unitPrefab;
	public string attackPrefab;

	public MasterLordUnitDto ()
	{
	}

	public void SetParam (MasterLordUnitEntity.Param param)
	{
		id = param.id;
		type = param.type;
		hitPoint = param.hitPoint;
		attack = param.attack;
		attackInterval = param.attackInterval;
		unitPrefab = param.unitPrefab;
		attackPrefab = param.attackPrefab;
	}
}
