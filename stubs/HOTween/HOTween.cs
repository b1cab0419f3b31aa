// Replacement for the HOTween tweening library: HOTween.To/Kill/IsTweening, the tweens and their driver object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static HOTweenDriver driver;

        // Tweens the named public properties or fields of target to their end values.
        public static Tweener To(object target, float duration, TweenParms p)
        {
            if (!driver)
            {
                GameObject go = new GameObject("HOTween");
                driver = go.AddComponent<HOTweenDriver>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            Tweener t = new Tweener(target, duration, p);
            tweens.Add(t);
            if (p.delay <= 0) t.Begin();
            return t;
        }

        public static void Kill(object target)
        {
            foreach (Tweener t in tweens.ToArray())
                if (t.target == target) Remove(t);
        }

        public static bool IsTweening(object target)
        {
            return tweens.Exists(t => t.target == target && !t.TargetGone);
        }

        internal static void Remove(Tweener t) { t.killed = true; tweens.Remove(t); }

        // Advances the tweens of one clock; callbacks may add and kill tweens.
        internal static void Step(UpdateType type, float dt)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.killed || t.p.updateType != type) continue;
                if (t.TargetGone) Remove(t);
                else if (t.Advance(dt))
                {
                    Remove(t);
                    t.p.onComplete?.Invoke();
                }
            }
        }
    }

    // The hidden object whose Update/FixedUpdate drive the tweens.
    public class HOTweenDriver : MonoBehaviour
    {
        private void Update()
        {
            HOTween.Step(UpdateType.Update, Time.deltaTime);
            HOTween.Step(UpdateType.TimeScaleIndependentUpdate, Time.unscaledDeltaTime);
        }

        private void FixedUpdate() { HOTween.Step(UpdateType.FixedUpdate, Time.fixedDeltaTime); }
    }

    // One tween; values kept as floats (Vector3 xyz, Color rgba, Quaternion as Euler xyz).
    public class Tweener
    {
        class Member { public PropertyInfo prop; public FieldInfo field; public Type type; public TweenParms.PropEnd pe; public float[] start, end; }

        internal readonly object target;
        internal readonly TweenParms p;
        internal bool killed;
        readonly float duration;
        readonly List<Member> members = new List<Member>();
        float delayLeft, elapsed;
        int loopsDone;
        bool begun;

        internal Tweener(object target, float duration, TweenParms p)
        {
            this.target = target; this.duration = duration; this.p = p;
            delayLeft = p.delay;
            foreach (TweenParms.PropEnd pe in p.props)
            {
                Member m = new Member { pe = pe, prop = target.GetType().GetProperty(pe.name) };
                if (m.prop == null) m.field = target.GetType().GetField(pe.name);
                m.type = m.prop?.PropertyType ?? m.field?.FieldType;
                // Only Vector3, Color and Quaternion members can be tweened here, and any other
                // type throws; HOTween also tweens floats, ints and other types through its
                // plugins.
                if (m.type != typeof(Vector3) && m.type != typeof(Color) && m.type != typeof(Quaternion))
                    throw new ArgumentException("HOTween: cannot tween " + pe.name);
                members.Add(m);
            }
        }

        internal bool TargetGone => target is UnityEngine.Object o && !o;

        // Reads the start values (when the delay ends).
        internal void Begin()
        {
            begun = true;
            foreach (Member m in members)
            {
                m.start = ToArr(m.prop != null ? m.prop.GetValue(target) : m.field.GetValue(target));
                m.end = ToArr(m.pe.end);
                if (m.pe.relative) for (int i = 0; i < m.end.Length; i++) m.end[i] += m.start[i];
            }
        }

        // Moves time on by dt; true when the last loop has ended.
        internal bool Advance(float dt)
        {
            if (!begun)
            {
                delayLeft -= dt;
                if (delayLeft > 0) return false;
                dt = -delayLeft;
                Begin();
            }
            elapsed += dt;
            while (elapsed >= duration)
            {
                if (p.loops >= 0 && loopsDone + 1 >= p.loops) { Apply(1); return true; }
                loopsDone++;
                elapsed = duration > 0 ? elapsed - duration : 0;
                if (p.loopType == LoopType.Incremental)
                    foreach (Member m in members)
                        for (int i = 0; i < m.start.Length; i++)
                        {
                            float span = m.end[i] - m.start[i];
                            m.start[i] += span; m.end[i] += span;
                        }
                if (duration <= 0) break;
            }
            Apply(duration > 0 ? elapsed / duration : 1);
            return false;
        }

        // Writes the values at progress t of the current leg (Yoyo legs run back on odd loops).
        void Apply(float t)
        {
            bool back = p.loopType != LoopType.Incremental && loopsDone % 2 == 1;
            float f = !back ? Ease(t) : p.loopType == LoopType.YoyoInverse ? Ease(1 - t) : 1 - Ease(t);
            foreach (Member m in members)
            {
                float[] v = new float[m.start.Length];
                for (int i = 0; i < v.Length; i++) v[i] = m.start[i] + (m.end[i] - m.start[i]) * f;
                object value = FromArr(m.type, v);
                if (m.prop != null) m.prop.SetValue(target, value); else m.field.SetValue(target, value);
            }
        }

        /// <summary>
        /// Every ease type except Linear gives an ease-out quad here (t = 0.5 gives 0.75), while
        /// HOTween computes each of its ease types with its own curve.
        /// </summary>
        float Ease(float t) { return p.ease == EaseType.Linear ? t : -t * (t - 2); }

        static float[] ToArr(object v)
        {
            if (v is Vector3 a) return new[] { a.x, a.y, a.z };
            if (v is Color c) return new[] { c.r, c.g, c.b, c.a };
            if (v is Quaternion q) return ToArr(q.eulerAngles);
            throw new ArgumentException("HOTween: cannot tween " + v);
        }

        static object FromArr(Type type, float[] f)
        {
            if (type == typeof(Color)) return new Color(f[0], f[1], f[2], f[3]);
            Vector3 v = new Vector3(f[0], f[1], f[2]);
            return type == typeof(Quaternion) ? (object)Quaternion.Euler(v) : v;
        }
    }
}
