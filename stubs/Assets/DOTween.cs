// Stand-in for the DOTween asset (DG.Tweening): only the members the game's scripts call,
// plus a tween driven by a callback for the Simple Waypoint System stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }

    public enum RotateMode
    {
        Fast,
        LocalAxisAdd
    }

    /// <summary>
    /// A timed change that runs each frame in scaled time. One run lasts the duration; loops
    /// restart the run. A tween whose target is destroyed is dropped.
    /// </summary>
    public abstract class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();

        internal Ease ease = Ease.Linear;
        internal int loops = 1;

        private readonly float duration;
        private readonly UnityEngine.Object target;
        private float position;
        private int completedLoops;
        private bool paused;
        private float resumeIn;
        private bool complete;

        internal Tween(float duration, UnityEngine.Object target)
        {
            this.duration = Math.Max(0f, duration);
            this.target = target;
            running.Add(this);
            // Taken off first so there is one subscription, and made again after the host resets.
            EngineHost.OnFrame -= StepAll;
            EngineHost.OnFrame += StepAll;
        }

        public bool IsPlaying()
        {
            return !paused && !complete;
        }

        /// <summary>
        /// Length of one run, or of all runs when includeLoops (infinite for endless loops).
        /// </summary>
        public float Duration(bool includeLoops = true)
        {
            if (!includeLoops)
            {
                return duration;
            }
            if (loops < 0)
            {
                return float.PositiveInfinity;
            }
            return duration * Math.Max(1, loops);
        }

        /// <summary>
        /// Elapsed time in the current run. Setting it applies that point at once.
        /// </summary>
        public float fullPosition
        {
            get
            {
                return position;
            }
            set
            {
                if (!target)
                {
                    Kill();
                    return;
                }
                position = Math.Clamp(value, 0f, duration);
                ApplyAt(position);
            }
        }

        /// <summary>
        /// Stops the tween; with resumeAfter above zero it plays again after that much scaled
        /// time, and the rest of that frame counts for the tween.
        /// </summary>
        internal void Pause(float resumeAfter)
        {
            paused = true;
            resumeIn = Math.Max(0f, resumeAfter);
        }

        internal void Play()
        {
            paused = false;
            resumeIn = 0f;
        }

        internal void Kill()
        {
            complete = true;
            running.Remove(this);
        }

        /// <summary>
        /// Puts the target in its state at the given elapsed time of the current run.
        /// </summary>
        protected abstract void ApplyAt(float elapsed);

        /// <summary>
        /// Called when a loop starts the run again, before the new run is applied.
        /// </summary>
        protected virtual void OnRestart()
        {
        }

        /// <summary>
        /// Fraction of the run done at the elapsed time (linear, the only ease the game uses).
        /// </summary>
        protected float EasedFraction(float elapsed)
        {
            return duration > 0f ? Math.Clamp(elapsed / duration, 0f, 1f) : 1f;
        }

        private static void StepAll()
        {
            float dt = Time.deltaTime;
            foreach (Tween tween in running.ToArray())
            {
                tween.Step(dt);
            }
        }

        private void Step(float dt)
        {
            if (!target)
            {
                Kill();
                return;
            }
            if (complete)
            {
                return;
            }
            if (paused)
            {
                if (resumeIn <= 0f)
                {
                    return;
                }
                resumeIn -= dt;
                if (resumeIn > 0f)
                {
                    return;
                }
                dt = -resumeIn;
                Play();
            }

            float next = position + dt;
            while (next >= duration)
            {
                position = duration;
                ApplyAt(duration);
                completedLoops++;
                if (loops >= 0 && completedLoops >= Math.Max(1, loops))
                {
                    Kill();
                    return;
                }
                next -= duration;
                position = 0f;
                OnRestart();
                if (duration <= 0f)
                {
                    // A zero-length run with endless loops restarts once per frame.
                    return;
                }
            }
            position = next;
            ApplyAt(position);
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(float duration, UnityEngine.Object target)
            : base(duration, target)
        {
        }
    }

    /// <summary>
    /// A tween whose owner moves things itself: each step hands it the eased elapsed time.
    /// </summary>
    internal sealed class CallbackTweener : Tweener
    {
        private readonly float runLength;
        private readonly Action<float> onUpdate;

        public CallbackTweener(float duration, UnityEngine.Object target, Action<float> onUpdate)
            : base(duration, target)
        {
            runLength = Math.Max(0f, duration);
            this.onUpdate = onUpdate;
        }

        protected override void ApplyAt(float elapsed)
        {
            onUpdate(runLength * EasedFraction(elapsed));
        }
    }

    internal sealed class RotateTweener : Tweener
    {
        private readonly Transform target;
        private readonly Vector3 endValue;
        private readonly RotateMode mode;
        private readonly Vector3 startAngles;
        private readonly Vector3 change;
        private float appliedFraction;

        public RotateTweener(Transform target, Vector3 endValue, float duration, RotateMode mode)
            : base(duration, target)
        {
            this.target = target;
            this.endValue = endValue;
            this.mode = mode;
            startAngles = target.eulerAngles;
            change = endValue - startAngles;
            if (mode == RotateMode.Fast)
            {
                change = new Vector3(ShortestAngle(change.x), ShortestAngle(change.y), ShortestAngle(change.z));
            }
        }

        protected override void ApplyAt(float elapsed)
        {
            float fraction = EasedFraction(elapsed);
            if (mode == RotateMode.LocalAxisAdd)
            {
                target.localRotation = target.localRotation * Quaternion.Euler(endValue * (fraction - appliedFraction));
            }
            else
            {
                target.rotation = Quaternion.Euler(startAngles + change * fraction);
            }
            appliedFraction = fraction;
        }

        protected override void OnRestart()
        {
            // Added rotations keep what was added and add again; the others go back to the start.
            appliedFraction = 0f;
        }

        private static float ShortestAngle(float angle)
        {
            angle %= 360f;
            if (angle > 180f)
            {
                angle -= 360f;
            }
            else if (angle < -180f)
            {
                angle += 360f;
            }
            return angle;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>
        /// Number of runs; -1 loops forever.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new RotateTweener(target, endValue, duration, mode);
        }
    }
}
