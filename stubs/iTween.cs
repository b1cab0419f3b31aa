// Replacement for the iTween animation library: Hash, ScaleTo (done through HOTween) and StopByName.
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class iTween
{
    static readonly List<KeyValuePair<string, Tweener>> named = new List<KeyValuePair<string, Tweener>>();

    // Key, value, key, value...
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // Scales target to "x", "y", "z" (missing axes stay) over "time"; other keys are ignored.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 s = target.transform.localScale;
        Vector3 end = new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), Get(args, "z", s.z));
        Tweener t = HOTween.To(target.transform, Get(args, "time", 1), new TweenParms().Prop("localScale", end));
        named.RemoveAll(kv => kv.Value.killed);
        if (args["name"] is string name) named.Add(new KeyValuePair<string, Tweener>(name, t));
    }

    public static void StopByName(string name)
    {
        foreach (var kv in named.FindAll(kv => kv.Key == name)) HOTween.Remove(kv.Value);
        named.RemoveAll(kv => kv.Key == name);
    }

    static float Get(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }
}
