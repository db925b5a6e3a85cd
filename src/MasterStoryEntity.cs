using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータ MasterStory (Resources/Data/MasterStory)
/// </summary>
public class MasterStoryEntity : ScriptableObject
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
        public string text;
    }
}
