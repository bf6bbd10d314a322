// Replacement for the SimpleTween tweening library, written from its callers: SimpleTweener.AddTween
// moves a float, Vector2 or Vector3 from its getter's value to a target over a duration, through
// its setter, on the stand-in's frames (a hidden SimpleTweener object updates them).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleTween
{
    public static class Easing
    {
        public static float EaseIn(float t)
        {
            return t * t;
        }

        /// <summary>Out to the target at half time and back to the start.</summary>
        public static float EaseKick(float t)
        {
            return (float)Math.Sin(Math.PI * t);
        }
    }

    public class Tween
    {
        internal Action<float> apply;
        internal Action begin;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal bool begun;
        internal Func<float, float> easing = t => t;

        public Tween Ease(Func<float, float> easing)
        {
            this.easing = easing;
            return this;
        }

        public Tween Delay(float seconds)
        {
            delay = seconds;
            return this;
        }

        /// <summary>Advances the tween; true once it is done.</summary>
        internal bool Step(float deltaTime)
        {
            if (delay > 0f)
            {
                delay -= deltaTime;
                return false;
            }
            if (!begun)
            {
                begun = true;
                begin();
            }
            elapsed += deltaTime;
            apply(easing(Mathf.Clamp01(elapsed / duration)));
            return elapsed >= duration;
        }
    }

    public class SimpleTweener : MonoBehaviour
    {
        private static SimpleTweener instance;
        private readonly List<Tween> tweens = new List<Tween>();

        /// <summary>A tween that reads its start when it begins and sets lerp(start, eased t) each frame.</summary>
        private static Tween Add<T>(Func<T> getter, Action<T> setter, Func<T, float, T> lerp, float duration)
        {
            if (instance == null)
            {
                instance = new GameObject("SimpleTweener").AddComponent<SimpleTweener>();
            }
            T start = default(T);
            Tween tween = new Tween { duration = duration };
            tween.begin = () => start = getter();
            tween.apply = t => setter(lerp(start, t));
            instance.tweens.Add(tween);
            return tween;
        }

        public static Tween AddTween(Func<float> getter, Action<float> setter, float target, float duration)
        {
            return Add(getter, setter, (start, t) => start + (target - start) * t, duration);
        }

        public static Tween AddTween(Func<Vector2> getter, Action<Vector2> setter, Vector2 target, float duration)
        {
            return Add(getter, setter, (start, t) => start + (target - start) * t, duration);
        }

        public static Tween AddTween(Func<Vector3> getter, Action<Vector3> setter, Vector3 target, float duration)
        {
            return Add(getter, setter, (start, t) => start + (target - start) * t, duration);
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.Step(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
