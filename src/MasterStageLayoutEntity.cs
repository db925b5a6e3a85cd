/*
 * Master data asset whose rows place a unit in a stage, giving the stage id, a type, the unit id,
 * an area and an x, y, z position.
 */
using System;

/// <summary>
/// マスターデータ MasterStageLayout (Resources/Data/MasterStageLayout)
/// </summary>
public class MasterStageLayoutEntity : MasterEntity<MasterStageLayoutEntity.Param>
{
    [Serializable]
    public class Param
    {
        public int stageId;
        public int type;
        public int unitId;
        public int area;
        public float x;
        public float y;
        public float z;
    }
}
