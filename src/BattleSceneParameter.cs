using Generic.BaseStructure;

/// <summary>
/// バトルシーンのパラメータクラス
/// </summary>
public class BattleSceneParameter : BaseSceneParameter
{
    /// <summary>
    /// ステージID
    /// </summary>
    public int id;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="id">ステージid</param>
    public BattleSceneParameter(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// 検証
    /// </summary>
    public override void Validate()
    {
    }
}
