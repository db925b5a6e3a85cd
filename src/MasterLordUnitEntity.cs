using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータ MasterLordUnit (Resources/Data/MasterLordUnit)
/// </summary>
public class MasterLordUnitEntity : ScriptableObject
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
        public int type;
        public int hitPoint;
        public int attack;
        public float attackInterval;
        public string unitPrefab;
        public string attackPrefab;
    }
}
