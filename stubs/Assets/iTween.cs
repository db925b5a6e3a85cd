// Stand-in for the iTween asset: MoveTo, RotateTo, RotateAdd, ShakePosition, Stop and Hash, one component per tween, advanced each frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInCubic, easeOutCubic, easeOutExpo }

    public enum LoopType { none, loop }

    enum Kind { Move, RotateTo, RotateAdd, Shake }

    // The tween's state is private: a clone of a tweening object does not carry the tween on.
    bool running;
    Kind kind;
    Vector3 from;
    Vector3 to;
    Vector3 added;
    float time = 1f;
    float elapsed;
    int startFrame;
    EaseType easeType = EaseType.easeOutExpo;
    LoopType loopType = LoopType.none;
    string onComplete;
    bool ignoreTimeScale;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Hashtable a = Lower(args);
        Vector3 from = target.transform.position;
        Vector3 to = a.ContainsKey("position") ? (Vector3)a["position"] : from;
        Launch(target, Kind.Move, from, Axes(a, to), a);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Hashtable a = Lower(args);
        Vector3 from = target.transform.localEulerAngles;
        Launch(target, Kind.RotateTo, from, Axes(a, from), a);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Hashtable a = Lower(args);
        Launch(target, Kind.RotateAdd, Vector3.zero, Axes(a, Vector3.zero), a);
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Hashtable a = Lower(args);
        Launch(target, Kind.Shake, target.transform.position, Axes(a, Vector3.zero), a);
    }

    // Removes every tween of that object; it stays where the tweens left it.
    public static void Stop(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Kill();
        }
    }

    static Hashtable Lower(Hashtable args)
    {
        var table = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            table[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }
        return table;
    }

    // "x", "y", "z" given as int, float or double replace those parts of the vector.
    static Vector3 Axes(Hashtable a, Vector3 v)
    {
        if (a.ContainsKey("x")) v.x = Convert.ToSingle(a["x"]);
        if (a.ContainsKey("y")) v.y = Convert.ToSingle(a["y"]);
        if (a.ContainsKey("z")) v.z = Convert.ToSingle(a["z"]);
        return v;
    }

    static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, Hashtable a)
    {
        // A new tween replaces a running one of the same kind (a new shake keeps the first rest position).
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.running && old.kind == kind)
            {
                if (kind == Kind.Shake)
                {
                    from = old.from;
                }
                old.Kill();
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = to;
        tween.added = Vector3.zero;
        if (a.ContainsKey("time")) tween.time = Convert.ToSingle(a["time"]);
        if (a.ContainsKey("easetype")) tween.easeType = (EaseType)a["easetype"];
        if (a.ContainsKey("looptype")) tween.loopType = (LoopType)a["looptype"];
        if (a.ContainsKey("oncomplete")) tween.onComplete = (string)a["oncomplete"];
        if (a.ContainsKey("ignoretimescale")) tween.ignoreTimeScale = Convert.ToBoolean(a["ignoretimescale"]);
        tween.startFrame = Time.frameCount;
        tween.running = true;
    }

    void Kill()
    {
        running = false;
        Destroy(this);
    }

    void Update()
    {
        // The frame that started the tween does not count toward it.
        if (!running || Time.frameCount == startFrame)
        {
            return;
        }
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed < time)
        {
            Apply(elapsed / time);
            return;
        }
        if (loopType == LoopType.loop && time > 0f)
        {
            Apply(1f);
            elapsed %= time;
            added = Vector3.zero;
            if (kind == Kind.RotateAdd)
            {
                Apply(elapsed / time);
            }
            return;
        }
        Apply(1f);
        Kill();
        if (onComplete != null)
        {
            gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Apply(float t)
    {
        float e = Ease(t);
        Transform tr = transform;
        switch (kind)
        {
            case Kind.Move:
                tr.position = from + (to - from) * e;
                break;
            case Kind.RotateTo:
                tr.localEulerAngles = t >= 1f ? to : new Vector3(
                    from.x + ShortAngle(from.x, to.x) * e,
                    from.y + ShortAngle(from.y, to.y) * e,
                    from.z + ShortAngle(from.z, to.z) * e);
                break;
            case Kind.RotateAdd:
                Vector3 total = to * e;
                tr.Rotate(total - added, Space.Self);
                added = total;
                break;
            case Kind.Shake:
                float left = 1f - t;
                tr.position = t >= 1f ? from : from + new Vector3(
                    UnityEngine.Random.Range(-to.x, to.x) * left,
                    UnityEngine.Random.Range(-to.y, to.y) * left,
                    UnityEngine.Random.Range(-to.z, to.z) * left);
                break;
        }
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case EaseType.easeInCubic:
                return t * t * t;
            case EaseType.easeOutCubic:
                return 1f - (1f - t) * (1f - t) * (1f - t);
            case EaseType.easeOutExpo:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            default:
                return t;
        }
    }

    // The signed turn from a to b the short way round, in -180..180.
    static float ShortAngle(float a, float b)
    {
        float d = (b - a) % 360f;
        if (d > 180f) d -= 360f;
        if (d < -180f) d += 360f;
        return d;
    }
}
