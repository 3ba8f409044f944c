// Stand-in of DOTween (DG.Tweening): not the real thing; only the members the game calls. Tweens move their values on the engine stand-in's frames.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, InElastic }

    public enum LoopType { Restart, Incremental }

    public enum PathType { Linear }

    public enum PathMode { Full3D }

    /// <summary>
    /// One running tween. It reads its start value on its first frame, moves by Time.deltaTime each
    /// frame, runs OnComplete after its last loop and is then dropped unless SetAutoKill(false).
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal Ease ease = Ease.Unset;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool autoKill = true;
        internal TweenCallback onComplete;
        internal bool isPlaying = true;
        internal bool killed;
        internal bool isComplete;
        internal bool started;
        internal float elapsed;
        internal int completedLoops;

        /// <summary>Reads the start values.</summary>
        internal Action startup;
        /// <summary>Sets the value at eased position t of loop number n (counted from 0).</summary>
        internal Action<float, int> apply;

        internal void Step(float dt)
        {
            if (killed || isComplete || !isPlaying) return;
            if (target is UnityEngine.Object o && o == null) { Kill(); return; }
            if (!started)
            {
                started = true;
                startup?.Invoke();
            }
            elapsed += dt;
            while (!killed && elapsed >= duration)
            {
                apply(Evaluate(1f), completedLoops);
                completedLoops++;
                if (duration <= 0f || (loops >= 0 && completedLoops >= loops))
                {
                    isComplete = true;
                    if (autoKill) Kill();
                    onComplete?.Invoke();
                    return;
                }
                elapsed -= duration;
            }
            if (!killed) apply(Evaluate(elapsed / duration), completedLoops);
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.InElastic:
                    if (t <= 0f || t >= 1f) return t;
                    const float period = 0.3f;
                    return -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin(((t - 1) - period / 4) * (2 * Math.PI) / period));
                default:
                    return t;
            }
        }

        internal void Kill()
        {
            killed = true;
            TweenManager.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            TweenManager.Add(this);
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            var t = new Tweener(null, duration);
            t.startup = () => start = getter();
            t.apply = (p, n) => setter(start + (endValue - start) * (p + t.IncrementalLoops(n)));
            return t;
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            var t = new Tweener(null, duration);
            t.startup = () => start = getter();
            t.apply = (p, n) => setter((int)Math.Round(start + (endValue - start) * (double)(p + t.IncrementalLoops(n))));
            return t;
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 start = Vector2.zero;
            var t = new Tweener(null, duration);
            t.startup = () => start = getter();
            t.apply = (p, n) => setter(start + (endValue - start) * (p + t.IncrementalLoops(n)));
            return t;
        }
    }

    static class TweenHelpers
    {
        /// <summary>Whole loops to add on top of the eased position: only Incremental loops carry on from the last one.</summary>
        internal static int IncrementalLoops(this Tween t, int n) { return t.loopType == LoopType.Incremental ? n : 0; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            var t = new Tweener(target, duration);
            t.startup = () => start = target.localScale;
            t.apply = (p, n) => target.localScale = start + (endValue - start) * (p + t.IncrementalLoops(n));
            return t;
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            var t = new Tweener(target, duration);
            t.startup = () => start = target.localPosition;
            t.apply = (p, n) => target.localPosition = start + (endValue - start) * (p + t.IncrementalLoops(n));
            return t;
        }

        /// <summary>Moves through the waypoints in straight lines at an even speed, starting from where the target is.</summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            var points = new List<Vector3>();
            var t = new Tweener(target, duration);
            t.startup = () =>
            {
                points.Add(target.localPosition);
                points.AddRange(path);
            };
            t.apply = (p, n) =>
            {
                float total = 0f;
                for (int i = 1; i < points.Count; i++) total += (points[i] - points[i - 1]).magnitude;
                float dist = total * p;
                for (int i = 1; i < points.Count; i++)
                {
                    float len = (points[i] - points[i - 1]).magnitude;
                    if (dist <= len || i == points.Count - 1)
                    {
                        float f = len > 0f ? Math.Min(dist / len, 1f) : 1f;
                        target.localPosition = points[i - 1] + (points[i] - points[i - 1]) * f;
                        return;
                    }
                    dist -= len;
                }
            };
            return t;
        }

        /// <summary>Jolts the position by random offsets up to strength that die away; ends where it began.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            var t = new Tweener(target, duration);
            t.startup = () => start = target.localPosition;
            t.apply = (p, n) => target.localPosition = start + ShakeOffset(strength, vibrato, duration, p);
            return t;
        }

        /// <summary>Jolts the rotation by random angles up to strength that die away; ends where it began.</summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            Quaternion start = Quaternion.identity;
            var t = new Tweener(target, duration);
            t.startup = () => start = target.localRotation;
            t.apply = (p, n) => target.localRotation = start * Quaternion.Euler(ShakeOffset(strength, vibrato, duration, p));
            return t;
        }

        static readonly System.Random random = new System.Random();

        static Vector3 ShakeOffset(Vector3 strength, int vibrato, float duration, float p)
        {
            if (p >= 1f) return Vector3.zero;
            float decay = 1f - p;
            return new Vector3(
                strength.x * decay * (float)(random.NextDouble() * 2 - 1),
                strength.y * decay * (float)(random.NextDouble() * 2 - 1),
                strength.z * decay * (float)(random.NextDouble() * 2 - 1));
        }

        /// <summary>Stops the tweens of this target without running their callbacks; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.KillTarget(target);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }

        /// <summary>false keeps the tween after it ends.</summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { t.isPlaying = true; return t; }
    }

    /// <summary>
    /// Steps all tweens once a frame, from the Update of a hidden object that lives across scenes
    /// and is made when the first tween is.
    /// </summary>
    internal class TweenManager : MonoBehaviour
    {
        static TweenManager instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                instance = go.AddComponent<TweenManager>();
                DontDestroyOnLoad(go);
            }
            tweens.Add(t);
        }

        /// <summary>A new start of the game (Engine.Boot) begins with no tweens and no driver.</summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void ResetOnStart()
        {
            instance = null;
            tweens.Clear();
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        internal static int KillTarget(object target)
        {
            int count = 0;
            foreach (var t in tweens.ToArray())
            {
                if (ReferenceEquals(t.target, target)) { t.Kill(); count++; }
            }
            return count;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                try
                {
                    t.Step(dt);
                }
                catch (Exception e)
                {
                    // Like DOTween's safe mode: a tween whose target or callback fails is dropped and logged.
                    Debug.Log("DOTween: tween dropped after an error: " + e);
                    t.Kill();
                }
            }
        }
    }
}
