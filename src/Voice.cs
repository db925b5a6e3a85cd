using UnityEngine;

/// <summary>
/// ボイス(一回だけ鳴らす)
/// </summary>
public static class Voice
{
    const string CHANNEL = "Voice";

    static string lastClipName;

    /// <summary>
    /// 最後に鳴らしたボイスのクリップ名。まだ無ければ(シーン切替後も)null
    /// </summary>
    public static string LastClipName
    {
        get { return SoundManager.Instance.FindSource(CHANNEL) != null ? lastClipName : null; }
    }

    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="path">Resources内のパス</param>
    /// <param name="overlap">trueなら鳴っているボイスに重ねる。falseなら前のボイスを止めて鳴らす</param>
    public static void Play(string path, bool overlap = false)
    {
        lastClipName = SoundChannel.PlayOnce(CHANNEL, path, overlap);
    }
}
