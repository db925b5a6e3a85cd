using UnityEngine;

public class ScoreDefinition
{

    /// <summary>
    /// 各ステージのクリア報酬
    /// </summary>
    public const int STAGE_CLEAR_STAGE1_3 = 30000;
    /// <summary>
    /// Clear rewards are grouped by stage number in threes, so stage 5 earns 45000.
    /// </summary>
    public const int STAGE_CLEAR_STAGE4_6 = 45000;
    public const int STAGE_CLEAR_STAGE7_9 = 60000;

    /// <summary>
    /// 秒ごとのタイムボーナスに必要な時間
    /// </summary>
    public const float TIME_BONUS_TIME = 10;

    /// <summary>
    /// タイムボーナスに得られるスコア (xの秒数ごとに得られる)
    /// </summary>
    public const int TIME_BONUS = 2000;

    /// <summary>
    /// 敵の撃破報酬
    /// </summary>
    public const int ENEMY = 350;

    /// <summary>
    /// お宝の報酬
    /// </summary>
    public const int TREASURE1 = 45;
    public const int TREASURE2 = 60;
    public const int TREASURE3 = 70;
    public const int TREASURE4 = 80;
    public const int TREASURE5 = 90;
    public const int LORD_BONUS = 5000;
}
