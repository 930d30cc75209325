// Stand-in for DOTween: the tweens that the game's scripts start, stepped once a frame by the engine
// stand-in (UnityEngine.Host.Frame). Each goes from the value it finds when its delay ends to its end value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBack, InBack }

    public class Tweener
    {
        internal static List<Tweener> all = new List<Tweener>();
        readonly UnityEngine.Object target;
        readonly Func<float> get;
        readonly Action<float> set;
        readonly float end, duration;
        float delay, elapsed, from;
        int loops = 1;
        bool unscaled, started;
        Ease ease;
        Action complete;

        internal Tweener(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            (this.target, this.get, this.set, this.end, this.duration) = (target, get, set, end, duration);
            all.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener OnComplete(Action action) { complete = action; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener SetLoops(int loops) { this.loops = loops; return this; }
        public void Kill() => all.Remove(this);

        internal static void StepAll()
        {
            foreach (Tweener t in all.ToList())
                if (all.Contains(t))
                    t.Step();
        }

        void Step()
        {
            if (target == null)
            {
                Kill();
                return;
            }
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < delay)
                return;
            if (!started)
                (started, from) = (true, get());
            float t = duration > 0 ? (elapsed - delay) / duration : loops;
            if (t >= loops)
            {
                set(end);
                Kill();
                complete?.Invoke();
                return;
            }
            float x = t % 1, c = 1.70158f;
            if (ease == Ease.OutBack)
                x = 1 + (c + 1) * (x - 1) * (x - 1) * (x - 1) + c * (x - 1) * (x - 1);
            else if (ease == Ease.InBack)
                x = (c + 1) * x * x * x - c * x * x;
            set(from + (end - from) * x);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, float end, float duration) =>
            new Tweener(t, () => t.localScale.x, v => t.localScale = new Vector3(v, v, v), end, duration);

        public static Tweener DOMoveY(this Transform t, float end, float duration) =>
            new Tweener(t, () => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), end, duration);

        public static Tweener DOFade(this Graphic g, float end, float duration) =>
            new Tweener(g, () => g.color.a, v => g.color.a = v, end, duration);

        public static Tweener DOFade(this SpriteRenderer s, float end, float duration) =>
            new Tweener(s, () => s.color.a, v => s.color.a = v, end, duration);
    }
}
