using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// サウンド管理。チャンネル(BGM, SE, Jingle, Voice)ごとにAudioSourceを持つ
/// </summary>
public class SoundManager
{
    static SoundManager instance;

    bool mute;

    Dictionary<string, AudioSource> channels = new Dictionary<string, AudioSource>();

    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SoundManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// ミュート。全チャンネルに反映する(後から作るチャンネルにも)
    /// </summary>
    public bool Mute
    {
        get { return mute; }
        set
        {
            mute = value;
            foreach (AudioSource source in channels.Values)
            {
                if (source != null)
                {
                    source.mute = value;
                }
            }
        }
    }

    /// <summary>
    /// チャンネルのAudioSource。無い、またはシーン切替で破棄されていたら作る
    /// </summary>
    internal AudioSource GetSource(string channel)
    {
        AudioSource source = FindSource(channel);
        if (source == null)
        {
            GameObject obj = new GameObject("Sound" + channel);
            source = obj.AddComponent<AudioSource>();
            source.mute = mute;
            channels[channel] = source;
        }
        return source;
    }

    /// <summary>
    /// チャンネルのAudioSource。まだ無ければnull
    /// </summary>
    internal AudioSource FindSource(string channel)
    {
        AudioSource source;
        if (channels.TryGetValue(channel, out source) && source != null)
        {
            return source;
        }
        return null;
    }
}
