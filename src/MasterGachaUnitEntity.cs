/*
 * Master data asset whose rows pair a unit id with an integer ratio.
 */
using System;

/// <summary>
/// マスターデータ MasterGachaUnit (Resources/Data/MasterGachaUnit)
/// </summary>
public class MasterGachaUnitEntity : MasterEntity<MasterGachaUnitEntity.Param>
{
    [Serializable]
    public class Param
    {
        public int unitId;
        public int ratio;
    }
}
