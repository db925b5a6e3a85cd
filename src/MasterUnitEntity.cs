using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータ MasterUnit (Resources/Data/MasterUnit)
/// </summary>
public class MasterUnitEntity : ScriptableObject
{
    public List<Sheet> sheets = new List<Sheet>();

    [Serializable]
    public class Sheet
    {
        public string name;
        public List<Param> list = new List<Param>();
    }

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
