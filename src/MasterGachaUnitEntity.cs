using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータ MasterGachaUnit (Resources/Data/MasterGachaUnit)
/// </summary>
public class MasterGachaUnitEntity : ScriptableObject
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
        public int unitId;
        public int ratio;
    }
}
