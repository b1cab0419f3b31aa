// Replacement for the HOTween tweening library's settings: TweenParms, its enums and the callback type.
using System.Collections.Generic;

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    using Holoville.HOTween.Core;

    /// <summary>
    /// Only two ease curves exist here; HOTween's EaseType has many more, and this stub's Ease
    /// treats every value other than Linear as ease-out quad.
    /// </summary>
    public enum EaseType { EaseOutQuad, Linear }
    public enum LoopType { Yoyo, YoyoInverse, Incremental }
    public enum UpdateType { Update, FixedUpdate, TimeScaleIndependentUpdate }

    // Fluent settings of one tween.
    public class TweenParms
    {
        internal struct PropEnd { public string name; public object end; public bool relative; }

        internal List<PropEnd> props = new List<PropEnd>();
        internal EaseType ease = EaseType.EaseOutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Yoyo;
        internal float delay;
        internal TweenDelegate.TweenCallback onComplete;
        internal UpdateType updateType = Holoville.HOTween.UpdateType.Update;

        public TweenParms Prop(string name, object end) { return Prop(name, end, false); }
        public TweenParms Prop(string name, object end, bool relative)
        {
            props.Add(new PropEnd { name = name, end = end, relative = relative });
            return this;
        }
        public TweenParms Ease(EaseType type) { ease = type; return this; }
        public TweenParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
        public TweenParms Delay(float seconds) { delay = seconds; return this; }
        public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
        public TweenParms UpdateType(UpdateType type) { updateType = type; return this; }
    }
}
