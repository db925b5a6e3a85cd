using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータ MasterStageLayout (Resources/Data/MasterStageLayout)
/// </summary>
public class MasterStageLayoutEntity : ScriptableObject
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
        public int stageId;
        public int type;
        public int unitId;
        public int area;
        public float x;
        public float y;
        public float z;
    }
}
