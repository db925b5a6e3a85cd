using Generic;

/// <summary>
/// StageSelectSceneParameter.
/// </summary>
public class StageSelectSceneParameter : BaseSceneParameter
{
    /// <summary>
    /// 表示するUIの名前.
    /// </summary>
    public string initialUIName;

    /// <summary>
    /// SetInitialUI.
    /// </summary>
    public void SetInitialUI<T>()
    {
        // The full type name lets the stage select scene pick its first UI by type, e.g.
        // SetInitialUI<SettingUI>().
        initialUIName = typeof(T).FullName;
    }

    /// <summary>
    /// バリデーション
    /// </summary>
    public override void Validate()
    {
    }
}
