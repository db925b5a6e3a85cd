/// <summary>
/// 端末に関する判定.
/// </summary>
public class SystemUtil
{
    /// <summary>
    /// 簡易モードを初期値にする端末か.
    /// </summary>
    public static bool IsDefaultSimpleMode()
    {
        // デスクトップは低性能端末ではない
        return false;
    }
}
