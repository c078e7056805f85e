/*
 * Stand-in for the iTween animation library, which no registry serves: MoveTo, ScaleTo, RotateTo
 * and PunchScale with the Hash arguments that the game's scripts pass (x, y, z, islocal, time,
 * delay, easetype). The object reaches the target once delay + time have passed on the loop; every
 * ease type runs linear. Not iTween's code.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, spring, easeOutQuart }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args["islocal"] is true)
            To(target, args, t => t.localPosition, (t, v) => t.localPosition = v);
        else
            To(target, args, t => t.position, (t, v) => t.position = v);
    }

    public static void ScaleTo(GameObject target, Hashtable args) =>
        To(target, args, t => t.localScale, (t, v) => t.localScale = v);

    public static void RotateTo(GameObject target, Hashtable args) =>
        To(target, args, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v);

    /// <summary>
    /// Grows the scale by amount and brings it back over time.
    /// </summary>
    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        var from = target.transform.localScale;
        Loop.Animate(target, 0, time, part => target.transform.localScale = from + amount * MathF.Sin(part * MathF.PI));
    }

    /// <summary>
    /// Moves the value from where it stands when the delay is over to the x, y and z given; an
    /// axis not given stays.
    /// </summary>
    static void To(GameObject target, Hashtable args, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
    {
        Vector3? start = null;
        Loop.Animate(target, Value(args, "delay", 0), Value(args, "time", 1), part =>
        {
            var from = start ??= get(target.transform);
            var to = new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), Value(args, "z", from.z));
            set(target.transform, from + (to - from) * part);
        });
    }

    static float Value(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
}
