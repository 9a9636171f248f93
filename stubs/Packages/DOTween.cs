// Working replacement for DOTween (DG.Tweening), written from the game's calls: tweens advance on
// the engine stand-in's frames (Engine.Ticked), with sequences, loops and eases.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist here; DOTween's Ease enum has many more, such as InQuad, OutBack and
    /// OutBounce.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        InOutSine
    }

    /// <summary>
    /// Only Restart and Yoyo exist here; DOTween's LoopType also has Incremental.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// One cycle of duration seconds played loops times (-1: forever). It plays from the frame after
    /// it is made and is killed when complete.
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale;
        internal TweenCallback onComplete;
        internal bool inSequence;
        internal bool killed;
        internal float elapsed;
        internal int startFrame = Time.frameCount;

        internal float FullDuration
        {
            get { return duration * Math.Max(loops, 1); }
        }

        public void Restart()
        {
            if (!killed && !inSequence)
            {
                elapsed = 0;
                startFrame = Time.frameCount;
                Goto(0);
            }
        }

        /// <summary>
        /// This Kill takes no complete argument, unlike DOTween's Kill(bool complete = false), so a
        /// killed tween always stays where it stands.
        /// </summary>
        public void Kill()
        {
            if (!inSequence)
            {
                killed = true;
                DOTween.active.Remove(this);
            }
        }

        internal void Advance(float dt)
        {
            if (target is UnityEngine.Object && (UnityEngine.Object)target == null)
            {
                Kill();
                return;
            }
            elapsed += dt;
            // The tolerance keeps 30 frames of 1f/30 from missing the end of 1 s by a frame.
            if (loops >= 0 && elapsed >= FullDuration - 1e-5f)
            {
                Goto(FullDuration);
                Kill();
                if (onComplete != null)
                {
                    onComplete();
                }
            }
            else
            {
                Goto(elapsed);
            }
        }

        /// <summary>Puts the tween at a time between 0 and its full duration.</summary>
        internal void Goto(float time)
        {
            float t = 1;
            if (duration > 0)
            {
                int loop = (int)(time / duration + 1e-5f);
                if (loops >= 0 && loop >= loops)
                {
                    loop = loops - 1;
                }
                t = Mathf.Clamp01(time / duration - loop);
                if (loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    t = 1 - t;
                }
            }
            if (ease == Ease.OutQuad)
            {
                t = t * (2 - t);
            }
            else if (ease == Ease.InOutSine)
            {
                t = 0.5f * (1 - (float)Math.Cos(Math.PI * t));
            }
            Apply(t);
        }

        internal abstract void Apply(float fraction);
    }

    internal sealed class ValueTween<T> : Tween
    {
        internal Func<T> get;
        internal Action<T> set;
        internal Func<T, T, float, T> lerp;
        internal T to;
        private T from;
        private bool started;

        internal override void Apply(float fraction)
        {
            // The start value is read when the tween first plays, as DOTween does.
            if (!started)
            {
                from = get();
                started = true;
            }
            set(lerp(from, to, fraction));
        }
    }

    internal sealed class Delay : Tween
    {
        internal override void Apply(float fraction)
        {
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> children = new List<Tween>();

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            t.inSequence = true;
            children.Add(t);
            duration += t.FullDuration;
            return this;
        }

        internal bool Has(object o)
        {
            return children.Exists(c => c.target == o);
        }

        /// <summary>Each child begun by then goes to its own time, in order, so the latest sets a value they share.</summary>
        internal override void Apply(float fraction)
        {
            float time = fraction * duration;
            foreach (Tween c in children)
            {
                if (time < 0)
                {
                    break;
                }
                c.Goto(Math.Min(time, c.FullDuration));
                time -= c.FullDuration;
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>True: the tween runs on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.ignoreTimeScale = isIndependentUpdate;
            return t;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Engine.Ticked += Tick;
            Engine.Resetting += () =>
            {
                active.ForEach(t => t.killed = true);
                active.Clear();
            };
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        /// <summary>Whether a playing tween, or a sequence holding one, animates the target.</summary>
        public static bool IsTweening(object target)
        {
            return active.Exists(t => t.target == target || (t is Sequence s && s.Has(target)));
        }

        internal static T Add<T>(T t) where T : Tween
        {
            active.Add(t);
            return t;
        }

        private static void Tick()
        {
            foreach (Tween t in active.ToArray())
            {
                // A tween made (or restarted) this frame starts counting on the next one.
                if (t.killed || t.startFrame == Time.frameCount)
                {
                    continue;
                }
                try
                {
                    t.Advance(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    t.Kill();
                    Debug.LogException(e);
                }
            }
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds, of unscaled time unless ignoreTimeScale is false.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Delay { duration = delay, ease = Ease.Linear, onComplete = callback, ignoreTimeScale = ignoreTimeScale });
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOColor(this Material target, Color endValue, float duration)
        {
            return Make(target, () => target.color, v => target.color = v, endValue, duration, Color.Lerp);
        }

        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            return Make(target, () => target.color, v => target.color = v, endValue, duration, Color.Lerp);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.Lerp);
        }

        private static Tween Make<T>(object target, Func<T> get, Action<T> set, T to, float duration, Func<T, T, float, T> lerp)
        {
            return DOTween.Add(new ValueTween<T> { target = target, get = get, set = set, to = to, duration = duration, lerp = lerp });
        }
    }
}
