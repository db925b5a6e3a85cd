// Stand-in for the engine's Animator (no renderer): states with a length; at a clip's end its animation event message is sent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal = 0,
        UnscaledTime = 2
    }

    public sealed class Animator : Behaviour
    {
        // One state's clip (stand-in): its length in seconds and the message its end event sends (or null).
        [Serializable]
        public class Clip
        {
            public string state;
            public float length;
            public string message;
        }

        // The clip table the host gives (stand-in); public so Instantiate copies it.
        public List<Clip> clips = new List<Clip>();
        [SerializeField]
        AnimatorUpdateMode m_UpdateMode = AnimatorUpdateMode.Normal;

        string current;
        Clip playing;
        float elapsed;

        public AnimatorUpdateMode updateMode
        {
            get { return m_UpdateMode; }
            set { m_UpdateMode = value; }
        }

        // The state last played (stand-in, for tests).
        public string CurrentState
        {
            get { return current; }
        }

        public void AddClip(string state, float length, string message)
        {
            clips.RemoveAll(c => c.state == state);
            clips.Add(new Clip { state = state, length = length, message = message });
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Animator is not playing: " + name + " is inactive");
                return;
            }
            current = stateName;
            playing = clips.Find(c => c.state == stateName);
            elapsed = playing == null ? 0 : Mathf.Clamp01(normalizedTime) * playing.length;
        }

        // One frame, while enabled on an active object.
        internal void Advance()
        {
            if (playing == null)
            {
                return;
            }
            elapsed += (m_UpdateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
            if (elapsed >= playing.length)
            {
                string message = playing.message;
                playing = null;
                if (message != null)
                {
                    gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    public sealed class Camera : Behaviour
    {
        [SerializeField]
        float m_FieldOfView = 60;
        [SerializeField]
        float m_NearClipPlane = 0.3f;
        [SerializeField]
        Rect m_Rect = new Rect(0, 0, 1, 1);

        // The viewport, in fractions of the screen.
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        // A plain perspective projection from the camera's transform through its viewport; screen (0,0) is the bottom left.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tanHalf = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            float nx = (position.x / Screen.width - m_Rect.x) / m_Rect.width * 2 - 1;
            float ny = (position.y / Screen.height - m_Rect.y) / m_Rect.height * 2 - 1;
            float aspect = Screen.width * m_Rect.width / (Screen.height * m_Rect.height);
            Vector3 local = new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1);
            Quaternion rot = transform.rotation;
            return new Ray(transform.position + rot * (local * m_NearClipPlane), rot * local);
        }
    }
}
