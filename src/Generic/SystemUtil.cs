/// <summary>
/// 端末に関する判定
/// </summary>
public static class SystemUtil
{
    /// <summary>
    /// 簡易動作モードを初期値にする端末か(低性能端末向け)。
    /// ここで動くのはデスクトップなので常にfalse
    /// </summary>
    public static bool IsDefaultSimpleMode()
    {
        return false;
    }
}
