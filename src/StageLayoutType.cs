using UnityEngine;

public class StageLayoutType
{
    /// <summary>
    /// お宝
    /// </summary>
    public const int LOAD = 1;

    /// <summary>
    /// 敵
    /// </summary>
    public const int ENEMY_UNIT = 2;
}
