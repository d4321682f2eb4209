// Stand-in of the DOTween tween library: the shortcuts the scripts call, stepped on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    // Linear is the stand-in's own default when SetEase is not called.
    public enum Ease
    {
        Linear,
        InQuint,
        OutQuint,
        InOutExpo,
        InOutElastic,
        Flash
    }

    public enum RotateMode
    {
        WorldAxisAdd
    }

    /// <summary>
    /// One running tween: it moves its value from the start to the end over its duration in scaled time.
    /// </summary>
    public class Tweener
    {
        static readonly List<Tweener> mTweens = new List<Tweener>();

        private UnityEngine.Object mTarget;
        private float mDuration;
        private float mElapsed;
        private Ease mEase;
        private Action<float> mApply;

        static Tweener()
        {
            Engine.FrameUpdate += Step;
            Engine.Resetting += mTweens.Clear;
        }

        internal Tweener(UnityEngine.Object _target, float _duration, Action<float> _apply)
        {
            mTarget = _target;
            mDuration = _duration;
            mApply = _apply;

            // A duration of 0 sets the end value at once.
            if (_duration <= 0f)
                _apply(1f);
            else
                mTweens.Add(this);
        }

        public Tweener SetEase(Ease _ease)
        {
            mEase = _ease;
            return this;
        }

        static void Step()
        {
            foreach (Tweener tween in mTweens.ToArray())
            {
                // A destroyed target stops its tween.
                if (tween.mTarget == null)
                {
                    mTweens.Remove(tween);
                    continue;
                }

                tween.mElapsed += Time.deltaTime;
                float t = Math.Min(tween.mElapsed / tween.mDuration, 1f);
                tween.mApply(Eval(tween.mEase, t));

                if (t >= 1f)
                    mTweens.Remove(tween);
            }
        }

        static float Eval(Ease _ease, float _t)
        {
            if (_t <= 0f || _t >= 1f)
                return _t;

            switch (_ease)
            {
                case Ease.InQuint:
                    return MathF.Pow(_t, 5f);
                case Ease.OutQuint:
                    return 1f - MathF.Pow(1f - _t, 5f);
                case Ease.InOutExpo:
                    return _t < 0.5f ? MathF.Pow(2f, 20f * _t - 10f) / 2f : (2f - MathF.Pow(2f, 10f - 20f * _t)) / 2f;
                case Ease.InOutElastic:
                    float s = MathF.Sin((20f * _t - 11.125f) * 2f * MathF.PI / 4.5f);
                    return _t < 0.5f ? -MathF.Pow(2f, 20f * _t - 10f) * s / 2f : MathF.Pow(2f, 10f - 20f * _t) * s / 2f + 1f;
                default:
                    // Flash without flashes is linear.
                    return _t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform _target, float _endValue, float _duration)
        {
            Vector3 start = _target.localScale;
            return new Tweener(_target, _duration, _e => _target.localScale = new Vector3(
                Lerp(start.x, _endValue, _e), Lerp(start.y, _endValue, _e), Lerp(start.z, _endValue, _e)));
        }

        // Turns by _endValue (Euler degrees) about the world axes, on top of the start rotation.
        public static Tweener DORotate(this Transform _target, Vector3 _endValue, float _duration, RotateMode _mode)
        {
            Quaternion start = _target.rotation;
            return new Tweener(_target, _duration, _e => _target.rotation =
                Mul(Axis(0f, 1f, 0f, _endValue.y * _e), Mul(Axis(1f, 0f, 0f, _endValue.x * _e), Mul(Axis(0f, 0f, 1f, _endValue.z * _e), start))));
        }

        // Moves to _endValue in world space, hopping _numJumps times _jumpPower high on the way.
        public static Tweener DOJump(this Transform _target, Vector3 _endValue, float _jumpPower, int _numJumps, float _duration)
        {
            // Each hop here is half a sine wave added to the straight path, while DOTween builds
            // the hops from quadratic up-and-down eases, so the peaks are the same height but the
            // curve between them differs.
            Vector3 start = _target.position;
            return new Tweener(_target, _duration, _e => _target.position = new Vector3(
                Lerp(start.x, _endValue.x, _e),
                Lerp(start.y, _endValue.y, _e) + _jumpPower * MathF.Sin(MathF.PI * (_e * _numJumps % 1f)),
                Lerp(start.z, _endValue.z, _e)));
        }

        public static Tweener DOFade(this Image _target, float _endValue, float _duration)
        {
            Color start = _target.color;
            return new Tweener(_target, _duration, _e => _target.color = new Color(start.r, start.g, start.b, Lerp(start.a, _endValue, _e)));
        }

        public static Tweener DOFade(this SpriteRenderer _target, float _endValue, float _duration)
        {
            Color start = _target.color;
            return new Tweener(_target, _duration, _e => _target.color = new Color(start.r, start.g, start.b, Lerp(start.a, _endValue, _e)));
        }

        public static Tweener DOColor(this Image _target, Color _endValue, float _duration)
        {
            Color start = _target.color;
            return new Tweener(_target, _duration, _e => _target.color = start + (_endValue - start) * _e);
        }

        static float Lerp(float _a, float _b, float _t)
        {
            return _a + (_b - _a) * _t;
        }

        // Rotation of _angle degrees about the unit axis (_x, _y, _z).
        static Quaternion Axis(float _x, float _y, float _z, float _angle)
        {
            float half = _angle * MathF.PI / 360f;
            float s = MathF.Sin(half);
            return new Quaternion(_x * s, _y * s, _z * s, MathF.Cos(half));
        }

        static Quaternion Mul(Quaternion _a, Quaternion _b)
        {
            return new Quaternion(
                _a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
                _a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
                _a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w,
                _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
        }
    }
}
