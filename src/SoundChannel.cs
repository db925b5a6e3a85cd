/*
 * Plays a clip loaded from Resources on a named channel's AudioSource, which SoundManager creates
 * on first use.
 */
using UnityEngine;

/// <summary>
/// 一回だけ鳴らすチャンネルの共通処理.
/// </summary>
public class SoundChannel
{
    /// <summary>
    /// 再生.
    /// </summary>
    public static void PlayOnce(string channel, string path, bool overlap)
    {
        AudioSource source = SoundManager.Instance.GetSource(channel);
        AudioClip clip = Resources.Load<AudioClip>(path);
        if (overlap)
        {
            // PlayOneShot layers the clip over whatever the source is already playing and leaves
            // its clip setting alone.
            source.PlayOneShot(clip);
        }
        else
        {
            // Stopping first means a clip played without overlap cuts off the sound already on the
            // channel.
            source.Stop();
            source.clip = clip;
            source.loop = false;
            source.Play();
        }
    }
}
