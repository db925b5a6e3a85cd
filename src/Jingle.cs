/*
 * Stops the current BGM and plays a clip once on its own "Jingle" channel; Stop halts that
 * channel's source if it exists.
 */
using UnityEngine;

/// <summary>
/// ジングル.
/// </summary>
public class Jingle
{
    const string CHANNEL = "Jingle";

    public static void Play(string path)
    {
        // BGMは止める(呼び出し側が後でBGMを鳴らし直す)
        BGM.StopCurrentBGM(false);
        SoundChannel.PlayOnce(CHANNEL, path, false);
    }

    public static void Stop()
    {
        // FindSource does not create the channel, so Stop before any Play does nothing.
        AudioSource source = SoundManager.Instance.FindSource(CHANNEL);
        if (source != null)
        {
            source.Stop();
        }
    }
}
