/// <summary>
/// The top menu; its buttons are wired to StageSelectController's handlers.
/// </summary>
public class StageSelectTopMenuUI : BaseStageSelectUI
{
    protected override void OnAwake()
    {
        base.OnAwake();

        // UIを追加
        StageSelectUIManager.Instance.AddUI(this);
    }
}
