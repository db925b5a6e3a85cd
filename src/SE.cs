using UnityEngine;

/// <summary>
/// 効果音.
/// </summary>
public class SE
{
    const string CHANNEL = "SE";

    /// <summary>
    /// 再生.
    /// </summary>
    /// <param name="path">Resources内のパス</param>
    /// <param name="overlap">重ねて鳴らすか</param>
    public static void Play(string path, bool overlap = false)
    {
        SoundChannel.PlayOnce(CHANNEL, path, overlap);
    }
}
