using UnityEngine;

/// <summary>
/// ボイス.
/// </summary>
public class Voice
{
    const string CHANNEL = "Voice";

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
