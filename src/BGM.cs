/*
 * Plays looping background music on the source that SoundManager returns for the "BGM" channel.
 * currentPath records the last track requested, so calling Play again with the same track while it
 * is playing does nothing. A nested BGMFade component on the source's object raises the volume to
 * 1 in real time. StopCurrentBGM and ChangePitch use FindSource and do nothing when no source is
 * found.
 */
using UnityEngine;

/// <summary>
/// BGM.
/// </summary>
public class BGM
{
    const string CHANNEL = "BGM";

    /// <summary>
    /// フェードにかける秒数.
    /// </summary>
    const float FADE_TIME = 1f;

    static string currentPath;

    /// <summary>
    /// 再生.
    /// </summary>
    /// <param name="path">Resources内のパス</param>
    /// <param name="fade">フェードインするか</param>
    /// <param name="restart">同じ曲でも最初から鳴らすか</param>
    public static void Play(string path, bool fade = false, bool restart = false)
    {
        AudioSource source = SoundManager.Instance.GetSource(CHANNEL);
        // For example, Play("a") while "a" is playing returns here, but Play("a", restart: true)
        // or Play("b") loads the clip and starts it from the beginning.
        if (!restart && source.isPlaying && path == currentPath)
        {
            return;
        }

        currentPath = path;
        source.Stop();
        source.clip = Resources.Load<AudioClip>(path);
        source.loop = true;
        // 曲を変えたらピッチは元に戻す(速くするのは呼び出し側がChangePitchで)
        source.pitch = 1f;
        source.Play();
        // With fade false the volume starts at 1 and the fade is disabled; with fade true the
        // volume starts at 0 and rises.
        BGMFade.Set(source, fade ? 0f : 1f);
    }

    /// <summary>
    /// 今の曲を止める.
    /// </summary>
    public static void StopCurrentBGM(bool fade)
    {
        AudioSource source = SoundManager.Instance.FindSource(CHANNEL);
        if (source != null)
        {
            // Setting the volume back to 1 also disables any fade still running, so the source is
            // at full volume before it stops.
            BGMFade.Set(source, 1f);
            source.Stop();
        }
    }

    /// <summary>
    /// ピッチを変える.
    /// </summary>
    public static void ChangePitch(float pitch)
    {
        AudioSource source = SoundManager.Instance.FindSource(CHANNEL);
        if (source != null)
        {
            source.pitch = pitch;
        }
    }

    /// <summary>
    /// フェードイン.
    /// </summary>
    class BGMFade : MonoBehaviour
    {
        AudioSource source;

        /// <summary>
        /// 音量fromから1まで上げる.
        /// </summary>
        public static void Set(AudioSource source, float from)
        {
            BGMFade fade = source.GetComponent<BGMFade>();
            if (fade == null)
            {
                fade = source.gameObject.AddComponent<BGMFade>();
            }
            fade.source = source;
            source.volume = from;
            // The component stays enabled only while the volume is below 1, so its Update runs
            // only while a fade is in progress.
            fade.enabled = from < 1f;
        }

        void Update()
        {
            // 一時停止中も進むよう実時間で
            source.volume = Mathf.Min(source.volume + Time.unscaledDeltaTime / FADE_TIME, 1f);
            // With FADE_TIME at 1, for example, two 0.5-second real-time frames bring the volume
            // from 0 to 1, and the component then disables itself.
            enabled = source.volume < 1f;
        }
    }
}
