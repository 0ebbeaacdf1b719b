// Stand-in for DOTween (namespace DG.Tweening): DOKill and DOScale(...).SetEase on a Transform, the
// tween run over the engine's frame loop to its target; Ease names the easing its callers ask for.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        OutBack
    }

    public class Tweener
    {
        internal Transform target;
        internal Vector3 from;
        internal Vector3 to;
        internal float duration;
        internal float elapsed;
        internal Ease? ease;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        // Moves the scale to the eased point for the time elapsed; true at the end.
        internal bool Step(float dt)
        {
            elapsed += dt;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            float e = t;
            if (ease == Ease.OutBack)
            {
                const float c1 = 1.70158f;
                float u = t - 1f;
                e = 1f + (c1 + 1f) * u * u * u + c1 * u * u;
            }
            target.localScale = from + (to - from) * e;
            return t >= 1f;
        }
    }

    public static class ShortcutExtensions
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();
        private static TweenRunner runner;

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            if (runner == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            Tweener tween = new Tweener { target = target, from = target.localScale, to = Vector3.one * endValue, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        // Stops the target's tweens; complete puts each at its end first.
        public static int DOKill(this Transform target, bool complete = false)
        {
            List<Tweener> killed = tweens.FindAll(t => t.target == target);
            foreach (Tweener t in killed)
            {
                if (complete) t.Step(t.duration);
                tweens.Remove(t);
            }
            return killed.Count;
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            foreach (Tweener t in ShortcutExtensions.tweens.ToArray())
            {
                if (t.target == null || t.Step(Time.deltaTime)) ShortcutExtensions.tweens.Remove(t);
            }
        }
    }
}
