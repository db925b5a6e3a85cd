/*
 * Master data asset with one row per unit, holding its name, type, rarity and combat stats, the
 * prefab names for the unit, its attack and its finisher, cannon values and the flavor and
 * finisher texts.
 */
using System;

/// <summary>
/// マスターデータ MasterUnit (Resources/Data/MasterUnit)
/// </summary>
public class MasterUnitEntity : MasterEntity<MasterUnitEntity.Param>
{
    [Serializable]
    public class Param
    {
        public int id;
        public string name;
        public int type;
        public int rarity;
        public int hitPoint;
        public int attack;
        public float attackInterval;
        public string unitPrefab;
        public string attackPrefab;
        public string finisherPrefab;
        public float finisherEffectValue;
        public int cannonDurability;
        public int cannonInterval;
        public string flavorText;
        public string finisherText;
    }
}
