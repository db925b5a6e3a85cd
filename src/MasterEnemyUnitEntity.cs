/*
 * Master data asset with one row per enemy unit, holding its combat stats and the prefab name
 * strings for the unit and its attack.
 */
using System;

/// <summary>
/// マスターデータ MasterEnemyUnit (Resources/Data/MasterEnemyUnit)
/// </summary>
public class MasterEnemyUnitEntity : MasterEntity<MasterEnemyUnitEntity.Param>
{
    /// <summary>
    /// Serializable lets Unity store these rows inside the asset's sheet lists.
    /// </summary>
    [Serializable]
    public class Param
    {
        public int id;
        public int type;
        public int gender;
        public int hitPoint;
        public int attack;
        public float attackInterval;
        public string unitPrefab;
        public string attackPrefab;
    }
}
