// Stand-in for the engine's audio (no sound device): AudioSource keeps what it plays, AudioClip is a named placeholder.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField]
        AudioClip m_Clip;
        [SerializeField]
        bool m_Loop;
        [SerializeField]
        float m_Pitch = 1;
        [SerializeField]
        float m_Volume = 1;
        [SerializeField]
        bool m_Mute;

        bool playing;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }

        // Playing from Play until Stop (no device ends a clip).
        public bool isPlaying
        {
            get { return playing && enabled && gameObject.activeInHierarchy; }
        }

        // The last clip given to PlayOneShot (stand-in, for tests).
        public AudioClip LastOneShot { get; private set; }

        public void Play()
        {
            playing = m_Clip != null;
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            LastOneShot = clip;
        }
    }
}
