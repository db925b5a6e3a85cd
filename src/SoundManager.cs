/*
 * A lazily created singleton that keeps one AudioSource per channel name, each on a new
 * GameObject, and applies a shared mute flag to them. GetSource creates a channel on its first
 * request, FindSource only looks it up, and setting Mute updates every source still alive.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// サウンド管理.
/// </summary>
public class SoundManager
{
    static SoundManager instance;

    /// <summary>
    /// The flag is kept so that sources created later start with the current mute state.
    /// </summary>
    bool mute;

    Dictionary<string, AudioSource> channels = new Dictionary<string, AudioSource>();

    /// <summary>
    /// インスタンスを返す.
    /// </summary>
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
    /// ミュート.
    /// </summary>
    public bool Mute
    {
        get { return mute; }
        set
        {
            mute = value;
            foreach (AudioSource source in channels.Values)
            {
                // Sources whose GameObject was destroyed compare equal to null in Unity and are
                // skipped.
                if (source != null)
                {
                    source.mute = value;
                }
            }
        }
    }

    /// <summary>
    /// チャンネルのAudioSourceを返す(無ければ作る).
    /// </summary>
    public AudioSource GetSource(string channel)
    {
        AudioSource source = FindSource(channel);
        if (source == null)
        {
            GameObject obj = new GameObject("Sound" + channel);
            source = obj.AddComponent<AudioSource>();
            source.mute = mute;
            // The indexer overwrites a stale entry for a destroyed source, where Add would throw
            // on the duplicate key.
            channels[channel] = source;
        }
        return source;
    }

    /// <summary>
    /// チャンネルのAudioSourceを探す.
    /// </summary>
    public AudioSource FindSource(string channel)
    {
        AudioSource source;
        // An entry whose source was destroyed counts as missing, so GetSource builds a new one for
        // that channel.
        if (channels.TryGetValue(channel, out source) && source != null)
        {
            return source;
        }
        return null;
    }
}
