// Stand-in for the iTween tweening library (the calls the game makes): each tween is a hidden component on its GameObject, stepped over the engine's frames.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween waits "delay" seconds, moves its value from the start to the end over "time" seconds with the
/// "easetype" curve (sending "onupdate" with the value, for ValueTo), sets the end value exactly, then sends
/// "oncomplete" (with "oncompleteparams") to "oncompletetarget", or to its own GameObject, and goes.
/// Like any behaviour it only runs while its GameObject is active.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeOutSine,
        easeInBack,
        easeOutBounce,
        linear
    }

    enum Kind { Value, Scale, Move, RotateAdd }

    Kind kind;
    Hashtable args;
    float launchTime;
    float delay;
    float duration;
    EaseType easeType;
    bool isLocal;
    bool started;
    bool stopped;
    float fromValue;
    float toValue;
    Vector3[] points;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Nothing to prepare here: a tween's component is added when the tween is launched.</summary>
    public static void Init(GameObject target)
    {
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Value);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.RotateAdd);
    }

    /// <summary>Stops every tween on the GameObject where it is, without its oncomplete.</summary>
    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.launchTime = Time.time;
        tween.delay = GetFloat(args, "delay", 0f);
        tween.duration = GetFloat(args, "time", 1f);
        tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    void Update()
    {
        if (stopped) return;
        float elapsed = Time.time - launchTime - delay;
        if (elapsed < 0f) return;
        if (!started)
        {
            started = true;
            Begin();
        }
        float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        Apply(t >= 1f ? 1f : Ease(easeType, t));
        if (t < 1f) return;
        stopped = true;
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            var receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            var name = (string)args["oncomplete"];
            if (args.ContainsKey("oncompleteparams")) receiver.SendMessage(name, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            else receiver.SendMessage(name, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>Takes the start values when the delay is over, as the tween starts moving.</summary>
    void Begin()
    {
        switch (kind)
        {
            case Kind.Value:
                fromValue = GetFloat(args, "from", 0f);
                toValue = GetFloat(args, "to", 0f);
                break;
            case Kind.Scale:
            {
                var from = transform.localScale;
                points = new[] { from, Target(from, "scale") };
                break;
            }
            case Kind.Move:
            {
                var from = isLocal ? transform.localPosition : transform.position;
                var path = args["path"] as Vector3[];
                if (path != null && path.Length > 0)
                {
                    bool fromCurrent = !args.ContainsKey("movetopath") || (bool)args["movetopath"];
                    points = new Vector3[path.Length + (fromCurrent ? 1 : 0)];
                    if (fromCurrent) points[0] = from;
                    path.CopyTo(points, fromCurrent ? 1 : 0);
                }
                else
                {
                    points = new[] { from, Target(from, "position") };
                }
                break;
            }
            case Kind.RotateAdd:
            {
                var from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
                var amount = args.ContainsKey("amount") ? (Vector3)args["amount"] : Target(Vector3.zero, null);
                points = new[] { from, from + amount };
                break;
            }
        }
    }

    /// <summary>The end vector: args[vectorKey] if given, else start with any "x", "y", "z" put in.</summary>
    Vector3 Target(Vector3 start, string vectorKey)
    {
        if (vectorKey != null && args.ContainsKey(vectorKey)) return (Vector3)args[vectorKey];
        return new Vector3(GetFloat(args, "x", start.x), GetFloat(args, "y", start.y), GetFloat(args, "z", start.z));
    }

    void Apply(float p)
    {
        if (kind == Kind.Value)
        {
            float value = fromValue + (toValue - fromValue) * p;
            if (args.ContainsKey("onupdate"))
            {
                var receiver = args["onupdatetarget"] as GameObject ?? gameObject;
                receiver.SendMessage((string)args["onupdate"], value, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }
        // Along the points, each leg taking an equal share of the time (an overshooting curve runs on
        // past the first or last leg).
        int legs = points.Length - 1;
        float along = p * legs;
        int leg = Mathf.Clamp((int)Math.Floor(along), 0, legs - 1);
        var v = legs == 0 ? points[0] : points[leg] + (points[leg + 1] - points[leg]) * (along - leg);
        switch (kind)
        {
            case Kind.Scale:
                transform.localScale = v;
                break;
            case Kind.Move:
                if (isLocal) transform.localPosition = v;
                else transform.position = v;
                break;
            case Kind.RotateAdd:
                if (isLocal) transform.localEulerAngles = v;
                else transform.eulerAngles = v;
                break;
        }
    }

    static float GetFloat(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeInExpo:
                return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case EaseType.easeOutExpo:
                return 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
            case EaseType.easeOutSine:
                return Mathf.Sin(t * Mathf.PI / 2f);
            case EaseType.easeInBack:
                return t * t * (2.70158f * t - 1.70158f);
            case EaseType.easeOutBounce:
                if (t < 1f / 2.75f) return 7.5625f * t * t;
                if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
            default:
                return t;
        }
    }
}
