// Working replacement for DOTween (DG.Tweening), written from the game's calls: tweens interpolate
// over time on the engine stand-in's frames (Engine.Ticked), with sequences, loops and eases.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        InOutSine,
        OutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// A timeline of one cycle (duration) played loops times. A tween plays from the frame after it
    /// is made, and is killed when it completes.
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale;
        internal TweenCallback onComplete;
        internal Sequence parent;

        internal double elapsed;
        internal int lastLoop;
        internal bool playing = true;
        internal bool complete;
        internal bool killed;
        internal int startFrame;

        /// <summary>Time of all loops; infinite loops count once inside a sequence.</summary>
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        internal float NestedDuration
        {
            get { return duration * Math.Max(loops, 1); }
        }

        public void Restart()
        {
            if (killed || parent != null)
            {
                return;
            }
            elapsed = 0;
            lastLoop = 0;
            complete = false;
            playing = true;
            startFrame = Time.frameCount;
            SafeGoto(0f);
        }

        /// <summary>Stops the tween where it is, without its OnComplete. A tween inside a sequence goes with the sequence.</summary>
        public void Kill()
        {
            if (killed || parent != null)
            {
                return;
            }
            killed = true;
            playing = false;
            DOTween.Remove(this);
        }

        public bool IsPlaying()
        {
            return !killed && playing && !complete;
        }

        internal bool TargetGone()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return target is UnityEngine.Object && o == null;
        }

        /// <summary>Advances a top-level tween by dt seconds.</summary>
        internal void Advance(float dt)
        {
            if (!IsPlaying())
            {
                return;
            }
            if (TargetGone())
            {
                Kill();
                return;
            }
            elapsed += dt;
            float full = FullDuration;
            // The tolerance keeps float frame times (e.g. 30 frames of 1f/30) from missing the end by a frame.
            if (elapsed >= full - TimeTolerance)
            {
                elapsed = full;
                if (!SafeGoto(full))
                {
                    return;
                }
                complete = true;
                playing = false;
                DOTween.Invoke(onComplete);
                // The callback may have restarted it.
                if (complete)
                {
                    Kill();
                }
            }
            else
            {
                SafeGoto((float)elapsed);
            }
        }

        private const double TimeTolerance = 1e-5;

        /// <summary>Goto that logs and kills the tween when applying a value throws.</summary>
        internal bool SafeGoto(float time)
        {
            try
            {
                Goto(time);
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                killed = true;
                playing = false;
                DOTween.Remove(this);
                return false;
            }
        }

        /// <summary>Puts the tween at a time between 0 and its full duration.</summary>
        internal void Goto(float time)
        {
            if (duration <= 0f)
            {
                Apply(1f, 0f);
                return;
            }
            int loop = (int)Math.Floor((time + TimeTolerance) / duration);
            float local = Math.Max(time - loop * duration, 0f);
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                local = duration;
            }
            if (loop > lastLoop)
            {
                // Finish the cycle that was playing before starting the next (a sequence's callbacks).
                bool wasBack = loopType == LoopType.Yoyo && lastLoop % 2 == 1;
                Apply(wasBack ? 0f : 1f, wasBack ? 0f : duration);
            }
            lastLoop = loop;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                local = duration - local;
            }
            float eased = Easing.Evaluate(ease, local / duration);
            Apply(eased, eased * duration);
        }

        /// <summary>Applies the eased fraction of a cycle (and the matching cycle time).</summary>
        internal abstract void Apply(float fraction, float cycleTime);
    }

    /// <summary>A tween of one value of its target.</summary>
    public abstract class Tweener : Tween
    {
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly T endValue;
        private T startValue;
        private bool captured;

        internal ValueTweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Apply(float fraction, float cycleTime)
        {
            // The start value is read when the tween first plays, as DOTween does.
            if (!captured)
            {
                startValue = getter();
                captured = true;
            }
            setter(lerp(startValue, endValue, fraction));
        }
    }

    /// <summary>A tween with no value: only its time and callbacks (DOVirtual.DelayedCall).</summary>
    internal sealed class EmptyTween : Tween
    {
        internal override void Apply(float fraction, float cycleTime)
        {
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> children = new List<Tween>();
        private readonly List<float> starts = new List<float>();
        private readonly List<float> reached = new List<float>();

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            if (t == null || t.killed || t.parent != null || t == this)
            {
                return this;
            }
            DOTween.Remove(t);
            t.parent = this;
            starts.Add(duration);
            reached.Add(-1f);
            children.Add(t);
            duration += t.NestedDuration;
            return this;
        }

        internal bool HasTarget(object o)
        {
            for (int i = 0; i < children.Count; i++)
            {
                Tween c = children[i];
                if (c.target == o || (c is Sequence && ((Sequence)c).HasTarget(o)))
                {
                    return true;
                }
            }
            return false;
        }

        internal override void Apply(float fraction, float cycleTime)
        {
            bool forward = true;
            for (int i = 0; i < children.Count; i++)
            {
                if (reached[i] >= 0f && cycleTime < starts[i] + reached[i])
                {
                    forward = false;
                    break;
                }
            }
            if (forward)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    MoveChild(i, cycleTime);
                }
            }
            else
            {
                // Going back (a new loop): rewind the later children first, so the earliest wins.
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    MoveChild(i, cycleTime);
                }
            }
        }

        private void MoveChild(int i, float cycleTime)
        {
            Tween c = children[i];
            float local = cycleTime - starts[i];
            if (local < 0f)
            {
                if (reached[i] < 0f)
                {
                    return;
                }
                local = 0f;
            }
            float full = c.NestedDuration;
            if (local > full)
            {
                local = full;
            }
            // A child already where it should be is left alone, so it can't undo an earlier child
            // animating the same value.
            if (local == reached[i] || c.TargetGone())
            {
                return;
            }
            float before = reached[i];
            reached[i] = local;
            c.Goto(local);
            if (local >= full && before < full)
            {
                DOTween.Invoke(c.onComplete);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t != null && t.parent == null)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        /// <summary>True: the tween runs on unscaled time (not slowed or stopped by Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null)
            {
                t.ignoreTimeScale = isIndependentUpdate;
            }
            return t;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Engine.Ticked += Tick;
            Engine.Resetting += KillAll;
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        /// <summary>Whether a playing tween (or a playing sequence holding one) animates the target.</summary>
        public static bool IsTweening(object targetOrId)
        {
            for (int i = 0; i < active.Count; i++)
            {
                Tween t = active[i];
                if (!t.IsPlaying())
                {
                    continue;
                }
                if (t.target == targetOrId || (t is Sequence && ((Sequence)t).HasTarget(targetOrId)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Kills the tweens of the target and returns how many.</summary>
        public static int Kill(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in active.ToArray())
            {
                if (targetOrId != null && t.target == targetOrId)
                {
                    t.Kill();
                    n++;
                }
            }
            return n;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            t.startFrame = Time.frameCount;
            active.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            active.Remove(t);
        }

        internal static void Invoke(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private static void Tick()
        {
            if (active.Count == 0)
            {
                return;
            }
            int frame = Time.frameCount;
            Tween[] now = active.ToArray();
            for (int i = 0; i < now.Length; i++)
            {
                Tween t = now[i];
                // A tween made (or restarted) during this frame starts counting on the next one.
                if (t.killed || t.startFrame == frame)
                {
                    continue;
                }
                t.Advance(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        private static void KillAll()
        {
            foreach (Tween t in active)
            {
                t.killed = true;
                t.playing = false;
            }
            active.Clear();
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds, of unscaled time unless ignoreTimeScale is false.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            EmptyTween t = new EmptyTween();
            t.duration = Math.Max(delay, 0f);
            t.ease = Ease.Linear;
            t.onComplete = callback;
            t.ignoreTimeScale = ignoreTimeScale;
            return DOTween.Add(t);
        }
    }

    internal static class Easing
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            switch (ease)
            {
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                default:
                    return t;
            }
        }

        internal static float Float(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        internal static Vector2 Vector2(Vector2 a, Vector2 b, float t)
        {
            return new Vector2(Float(a.x, b.x, t), Float(a.y, b.y, t));
        }

        internal static Vector3 Vector3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Float(a.x, b.x, t), Float(a.y, b.y, t), Float(a.z, b.z, t));
        }

        internal static Color Color(Color a, Color b, float t)
        {
            return new Color(Float(a.r, b.r, t), Float(a.g, b.g, t), Float(a.b, b.b, t), Float(a.a, b.a, t));
        }
    }

    /// <summary>The shortcut tweens: DOColor, DOScale, DOMove, DOLocalMove, DOFade, DOAnchorPos.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Color>(target, () => target.color, v => target.color = v,
                endValue, duration, Easing.Color));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v,
                endValue, duration, Easing.Vector3));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Vector3>(target, () => target.position, v => target.position = v,
                endValue, duration, Easing.Vector3));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Vector3>(target, () => target.localPosition,
                v => target.localPosition = v, endValue, duration, Easing.Vector3));
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Vector2>(target, () => target.anchoredPosition,
                v => target.anchoredPosition = v, endValue, duration, Easing.Vector2));
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Color>(target, () => target.color, v => target.color = v,
                endValue, duration, Easing.Color));
        }

        /// <summary>Tweens only the alpha of the graphic's colour.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(target, () => target.color.a,
                v => { Color c = target.color; c.a = v; target.color = c; },
                endValue, duration, Easing.Float));
        }
    }
}
