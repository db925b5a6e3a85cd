// Stand-in for the UI tween asset (UnityEngine.UI.TweenMain, TweenPos, TweenAlpha, TweenScale): one reusable component per object and kind.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public abstract class TweenMain : MonoBehaviour
    {
        public enum Style { Once }

        public enum Method { Linear, EaseIn, EaseOut }

        public Method method = Method.Linear;
        public float duration = 1f;
        // UI tweens run on unscaled time (they keep going while the game is paused by timeScale).
        public bool ignoreTimeScale = true;

        float elapsed;
        int startFrame;
        bool finished;
        Action onFinished;

        // Restarts this component from the beginning and switches it on.
        protected void Begin(float duration, Style style, Method method, Action onFinished)
        {
            this.duration = duration;
            this.method = method;
            this.onFinished = onFinished;
            elapsed = 0f;
            finished = false;
            startFrame = Time.frameCount;
            enabled = true;
            Apply(0f);
        }

        // Called by the engine only while enabled and active: `enabled = false` pauses the tween.
        void Update()
        {
            if (finished || Time.frameCount == startFrame)
            {
                return;
            }
            elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = duration > 0f ? elapsed / duration : 1f;
            if (t < 1f)
            {
                Apply(Curve(t));
                return;
            }
            Apply(1f);
            finished = true;
            enabled = false;
            Action call = onFinished;
            onFinished = null;
            if (call != null)
            {
                call();
            }
        }

        float Curve(float t)
        {
            switch (method)
            {
                case Method.EaseIn:
                    return t * t;
                case Method.EaseOut:
                    return 1f - (1f - t) * (1f - t);
                default:
                    return t;
            }
        }

        // Sets the tweened property at that point (0 = start, 1 = end) of the curve.
        protected abstract void Apply(float factor);

        protected static T Get<T>(GameObject go) where T : TweenMain
        {
            T tween = go.GetComponent<T>();
            if (tween == null)
            {
                tween = go.AddComponent<T>();
            }
            return tween;
        }
    }

    public class TweenPos : TweenMain
    {
        public Vector3 from;
        public Vector3 to;

        public static TweenPos Tween(GameObject go, float duration, Vector3 from, Vector3 to,
            Style style = Style.Once, Method method = Method.Linear, Action onFinished = null, Space space = Space.Self)
        {
            TweenPos tween = Get<TweenPos>(go);
            tween.from = from;
            tween.to = to;
            tween.Begin(duration, style, method, onFinished);
            return tween;
        }

        protected override void Apply(float factor)
        {
            transform.localPosition = from + (to - from) * factor;
        }
    }

    public class TweenAlpha : TweenMain
    {
        public float from = 1f;
        public float to = 1f;

        public static TweenAlpha Tween(GameObject go, float duration, float from, float to,
            Style style = Style.Once, Method method = Method.Linear, Action onFinished = null)
        {
            TweenAlpha tween = Get<TweenAlpha>(go);
            tween.from = from;
            tween.to = to;
            tween.Begin(duration, style, method, onFinished);
            return tween;
        }

        protected override void Apply(float factor)
        {
            float alpha = from + (to - from) * factor;
            foreach (Graphic graphic in GetComponents<Graphic>())
            {
                Color c = graphic.color;
                c.a = alpha;
                graphic.color = c;
            }
        }
    }

    public class TweenScale : TweenMain
    {
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        public static TweenScale Tween(GameObject go, float duration, Vector3 from, Vector3 to, Action onFinished = null)
        {
            TweenScale tween = Get<TweenScale>(go);
            tween.from = from;
            tween.to = to;
            tween.Begin(duration, Style.Once, Method.Linear, onFinished);
            return tween;
        }

        protected override void Apply(float factor)
        {
            transform.localScale = from + (to - from) * factor;
        }
    }
}
