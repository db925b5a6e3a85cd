/*
 * Master data asset with one row per lord unit; its fields match the enemy unit rows without
 * gender.
 */
using System;

/// <summary>
/// マスターデータ MasterLordUnit (Resources/Data/MasterLordUnit)
/// </summary>
public class MasterLordUnitEntity : MasterEntity<MasterLordUnitEntity.Param>
{
    [Serializable]
    public class Param
    {
        public int id;
        public int type;
        public int hitPoint;
        public int attack;
        public float attackInterval;
        public string unitPrefab;
        public string attackPrefab;
    }
}
