using UnityEngine;

/// <summary>
/// BGM(ループ再生、同時に1曲)
/// </summary>
public static class BGM
{
    const string CHANNEL = "BGM";

    /// <summary>
    /// フェードにかける秒数
    /// </summary>
    const float FADE_TIME = 1f;

    static string currentPath;

    /// <summary>
    /// 再生
    /// </summary>
    /// <param name="path">Resources内のパス</param>
    /// <param name="fade">trueなら音量0からフェードイン</param>
    /// <param name="restart">trueなら同じ曲が鳴っていても最初から。falseなら鳴っている同じ曲はそのまま</param>
    public static void Play(string path, bool fade = false, bool restart = false)
    {
        AudioSource source = SoundManager.Instance.GetSource(CHANNEL);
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
        BGMFade.Set(source, fade ? 0f : 1f, 1f, false);
    }

    /// <summary>
    /// 今の曲を止める
    /// </summary>
    /// <param name="fade">trueならフェードアウトしてから止める</param>
    public static void StopCurrentBGM(bool fade)
    {
        AudioSource source = SoundManager.Instance.FindSource(CHANNEL);
        if (source == null)
        {
            return;
        }
        if (fade)
        {
            BGMFade.Set(source, source.volume, 0f, true);
        }
        else
        {
            BGMFade.Set(source, 1f, 1f, false);
            source.Stop();
        }
    }

    /// <summary>
    /// 再生速度(ピッチ)を変える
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
    /// BGMの音量を時間で変える(一時停止中も進むよう実時間で)
    /// </summary>
    class BGMFade : MonoBehaviour
    {
        AudioSource source;
        float to;
        bool stopAtEnd;

        public static void Set(AudioSource source, float from, float to, bool stopAtEnd)
        {
            BGMFade fade = source.GetComponent<BGMFade>();
            if (fade == null)
            {
                fade = source.gameObject.AddComponent<BGMFade>();
            }
            fade.source = source;
            fade.to = to;
            fade.stopAtEnd = stopAtEnd;
            source.volume = from;
            fade.enabled = from != to;
            if (!fade.enabled && stopAtEnd)
            {
                source.Stop();
            }
        }

        void Update()
        {
            float step = Time.unscaledDeltaTime / FADE_TIME;
            float volume = source.volume;
            volume = (volume < to) ? Mathf.Min(volume + step, to) : Mathf.Max(volume - step, to);
            source.volume = volume;
            if (volume == to)
            {
                enabled = false;
                if (stopAtEnd)
                {
                    source.Stop();
                }
            }
        }
    }
}
