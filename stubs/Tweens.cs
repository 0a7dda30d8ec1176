// Stand-in for the LeanTween and DOTween tween libraries: tweens run on the engine stand-in's scaled
// clock, really move, scale and turn their object, and call their completion at the end; a tween of
// a destroyed object just stops.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
    internal class TweenItem
    {
        static readonly List<TweenItem> all = new List<TweenItem>();
        static TweenItem()
        {
            Engine.Tickers.Add(() => { foreach (TweenItem t in all.ToList()) t.Tick(); all.RemoveAll(t => t.killed); });
            Engine.ResetActions.Add(all.Clear);
        }

        internal GameObject target;
        internal float duration, delay, elapsed;
        internal int repeat;
        internal Action begin, onComplete;
        internal Action<float> apply;
        internal bool killed;
        bool begun;

        internal static TweenItem Add(GameObject target, float duration, Action begin, Action<float> apply)
        {
            var t = new TweenItem { target = target, duration = duration, begin = begin, apply = apply };
            all.Add(t);
            return t;
        }

        internal static int Kill(Transform target)
        {
            var found = all.Where(t => !t.killed && t.target == target.gameObject).ToList();
            foreach (TweenItem t in found) t.killed = true;
            return found.Count;
        }

        void Tick()
        {
            if (killed) return;
            if (!(target is null) && !target) { killed = true; return; }
            float dt = Time.deltaTime;
            if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
            if (!begun) { begun = true; begin?.Invoke(); }
            elapsed += dt;
            float progress = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply?.Invoke(progress);
            if (progress < 1) return;
            if (repeat < 0 || repeat > 1) { if (repeat > 1) repeat--; elapsed = 0; return; }
            killed = true;
            onComplete?.Invoke();
        }
    }
}

public class LTDescr
{
    internal TweenItem item;
    public LTDescr setOnComplete(Action onComplete) { item.onComplete = onComplete; return this; }
    public LTDescr setDelay(float delay) { item.delay = delay; return this; }
    public LTDescr setRepeat(int repeat) { item.repeat = repeat; return this; }
}

public static class LeanTween
{
    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        Transform t = gameObject.transform;
        return new LTDescr { item = TweenItem.Add(gameObject, time, () => from = t.position, p => t.position = Vector3.Lerp(from, to, p)) };
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        Transform t = gameObject.transform;
        return new LTDescr { item = TweenItem.Add(gameObject, time, () => from = t.localScale, p => t.localScale = Vector3.Lerp(from, to, p)) };
    }

    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Quaternion from = Quaternion.identity;
        Transform t = gameObject.transform;
        return new LTDescr { item = TweenItem.Add(gameObject, time, () => from = t.rotation, p => t.rotation = from * Quaternion.AngleAxis(add * p, axis)) };
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return new LTDescr { item = TweenItem.Add(null, delayTime, null, null) }.setOnComplete(callback);
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal TweenItem item;
        public Tweener OnComplete(TweenCallback action) { item.onComplete = () => action(); return this; }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Transform target) { return TweenItem.Kill(target); }

        /// <summary>
        /// The tween always eases linearly here, because Vector3.Lerp is fed the raw progress.
        /// DOTween's default ease is OutQuad, so values partway through a tween differ from the
        /// real library.
        /// </summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener { item = TweenItem.Add(target.gameObject, duration, () => from = target.localScale, p => target.localScale = Vector3.Lerp(from, endValue, p)) };
        }

        /// <summary>
        /// snapping is ignored here; in DOTween, true makes the tween snap the moved values to
        /// whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return new Tweener { item = TweenItem.Add(target.gameObject, duration, () => from = target.position, p => target.position = Vector3.Lerp(from, endValue, p)) };
        }
    }
}
