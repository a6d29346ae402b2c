// Replacement for the iTween tween library, written from the game's calls: MoveTo along z, by time
// or speed, after a delay, on one of four ease curves, with an oncomplete message at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutExpo,
        easeOutQuad,
        easeOutCirc,
        easeInQuart
    }

    Hashtable args;
    EaseType easeType;
    float delay;
    float elapsed;
    bool running;
    float from;
    float to;
    float duration;

    /// <summary>The key/value pairs given one after the other.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Moves the target along z; a move already running on it stops and never completes.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            target.components.Remove(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.delay = Convert.ToSingle(args["delay"] ?? 0f);
        Enum.TryParse(Convert.ToString(args["easeType"]), out tween.easeType);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (!running)
        {
            if (elapsed < delay)
            {
                return;
            }
            running = true;
            elapsed -= delay;
            from = transform.position.z;
            to = Convert.ToSingle(args["z"]);
            duration = args.ContainsKey("speed") ? Math.Abs(to - from) / Convert.ToSingle(args["speed"]) : Convert.ToSingle(args["time"]);
        }
        float t = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
        Vector3 position = transform.position;
        transform.position = new Vector3(position.x, position.y, from + (to - from) * Ease(t));
        if (t < 1f)
        {
            return;
        }
        gameObject.components.Remove(this);
        GameObject completeTarget = args["oncompletetarget"] as GameObject ?? gameObject;
        if (args["oncomplete"] is string oncomplete)
        {
            completeTarget.SendMessage(oncomplete);
        }
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case EaseType.easeOutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
            default: return t * t * t * t;
        }
    }
}
