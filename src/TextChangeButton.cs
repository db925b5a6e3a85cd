/// <summary>
/// Switches the unit detail between its flavor text (mode 1) and its finisher text (mode 2).
/// </summary>
public class TextChangeButton : Generic.UI.BaseUIBehaviour
{
    /// <summary>
    /// The text shown: 1 the flavor text, 2 the finisher text.
    /// </summary>
    int mode = 1;

    /// <summary>
    /// 表示中のテキストを返す.
    /// </summary>
    public int Mode
    {
        get
        {
            return mode;
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();

        StageSelectUIManager.Instance.textChangeButton = this;
    }

    /// <summary>
    /// 表示するテキストを切り替える.
    /// </summary>
    public void Change()
    {
        mode = mode == 1 ? 2 : 1;
    }
}
