using UnityEngine;

/// <summary>
/// 一回だけ鳴らすチャンネル(SE, Voice, Jingle)の共通処理
/// </summary>
static class SoundChannel
{
    /// <summary>
    /// 鳴らす
    /// overlapなら重ねて鳴らし、そうでなければチャンネルの前の音を止めて鳴らす
    /// </summary>
    public static void PlayOnce(string channel, string path, bool overlap)
    {
        AudioSource source = SoundManager.Instance.GetSource(channel);
        AudioClip clip = Resources.Load<AudioClip>(path);
        if (overlap)
        {
            source.PlayOneShot(clip);
        }
        else
        {
            source.Stop();
            source.clip = clip;
            source.loop = false;
            source.Play();
        }
    }
}
