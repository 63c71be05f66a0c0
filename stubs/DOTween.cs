// Stand-in for DG.Tweening (the DOTween tween package): scale, move and text tweens that run on
// scaled time, with the eases, yoyo loops and auto-kill that src/ sets.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, OutBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public enum ScrambleMode { None }

    public class Tweener
    {
        internal static readonly List<Tweener> active = new List<Tweener>();
        readonly Component target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        Ease ease = Ease.OutQuad;
        int loops = 1;
        LoopType loopType;
        bool autoKill = true;

        internal Tweener(Component target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            active.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        /// <summary>
        /// The flag is stored but never read, and StepAll removes every finished tween. In DOTween,
        /// SetAutoKill(false) keeps a completed tween alive so it can be restarted.
        /// </summary>
        public Tweener SetAutoKill(bool autoKillOnCompletion) { autoKill = autoKillOnCompletion; return this; }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutBack:
                    t -= 1;
                    return t * t * (2.70158f * t + 1.70158f) + 1;
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + .75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + .9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + .984375f;
                default: return -t * (t - 2);
            }
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (var t in active.ToList())
            {
                if (!t.target) { active.Remove(t); continue; }
                t.elapsed += deltaTime;
                int loop = t.duration > 0 ? (int)(t.elapsed / t.duration) : t.loops;
                bool done = t.loops >= 0 && loop >= t.loops;
                float local = done ? 1 : (t.elapsed - loop * t.duration) / t.duration;
                if (done) loop = t.loops - 1;
                bool back = t.loopType == LoopType.Yoyo && loop % 2 == 1;
                t.apply(Evaluate(t.ease, back ? 1 - local : local));
                if (done) active.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        static float Towards(float from, float to, float p) => from + (to - from) * p;

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            var from = target.localScale;
            return new Tweener(target, duration, p => target.localScale =
                new Vector3(Towards(from.x, endValue, p), Towards(from.y, endValue, p), Towards(from.z, endValue, p)));
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            var from = target.position.x;
            return new Tweener(target, duration, p =>
            {
                var x = Towards(from, endValue, p);
                target.position = new Vector3(snapping ? (float)Math.Round(x) : x, target.position.y, target.position.z);
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            var from = target.position.y;
            return new Tweener(target, duration, p =>
            {
                var y = Towards(from, endValue, p);
                target.position = new Vector3(target.position.x, snapping ? (float)Math.Round(y) : y, target.position.z);
            });
        }

        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            // richTextEnabled, scrambleMode and scrambleChars are ignored, and endValue is cut by
            // plain character count. DOTween can skip rich-text tags when richTextEnabled is true.
            return new Tweener(target, duration, p =>
                target.text = endValue.Substring(0, (int)Math.Round(Mathf.Clamp01(p) * endValue.Length)));
        }
    }
}
