using UnityEngine;

/// <summary>
/// 効果音(一回だけ鳴らす)
/// </summary>
public static class SE
{
    const string CHANNEL = "SE";

    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="path">Resources内のパス</param>
    /// <param name="overlap">trueなら鳴っている効果音に重ねる。falseならこのチャンネルの前の音を止めて鳴らす</param>
    public static void Play(string path, bool overlap = false)
    {
        SoundChannel.PlayOnce(CHANNEL, path, overlap);
    }
}
