using UnityEngine;

/// <summary>
/// ボイス(一回だけ鳴らす)
/// </summary>
public static class Voice
{
    const string CHANNEL = "Voice";

    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="path">Resources内のパス</param>
    /// <param name="overlap">trueなら鳴っているボイスに重ねる。falseなら前のボイスを止めて鳴らす</param>
    public static void Play(string path, bool overlap = false)
    {
        SoundChannel.PlayOnce(CHANNEL, path, overlap);
    }
}
