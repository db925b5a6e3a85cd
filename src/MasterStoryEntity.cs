using System;

/// <summary>
/// マスターデータ MasterStory (Resources/Data/MasterStory)
/// </summary>
public class MasterStoryEntity : MasterEntity<MasterStoryEntity.Param>
{
    [Serializable]
    public class Param
    {
        public int id;
        public string text;
    }
}
