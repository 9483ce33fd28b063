// Stand-in for DOTween (DG.Tweening): tweens that really move transforms and values frame by frame, with
// eases, delays, yoyo loops, callbacks and SetUpdate(true) running through Time.timeScale 0. The engine
// stand-in's frame loop steps them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<T>();
    public delegate void DOSetter<T>(T value);
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, OutBack }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, WorldAxisAdd }

    public class Tweener
    {
        internal object target;
        internal bool independent, mati;
        float duration, delay, elapsed, overshoot = 1.70158f;
        int loops = 1;
        bool started;
        Ease ease = Ease.OutQuad;
        LoopType loopType;
        Action begin;
        Action<float> apply;
        TweenCallback onUpdate, onComplete;

        //---begin takes the start values once the delay is over; apply gets the eased 0..1
        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.tweens.Add(this);
        }

        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener SetEase(Ease ease, float overshoot = 1.70158f) { this.ease = ease; this.overshoot = overshoot; return this; }
        /// <summary>
        /// A loops value of -1, which DOTween takes as endless, makes duration * loops negative in
        /// Step here, so the tween jumps to its end value and completes on its first step.
        /// </summary>
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { independent = isIndependentUpdate; return this; }
        public Tweener OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        //---true when done
        internal bool Step(float dt)
        {
            delay -= dt;
            if (delay > 0) return false;
            if (!started)
            {
                started = true;
                begin();
            }
            elapsed = Math.Min(elapsed - delay, duration * loops);
            delay = 0;
            int loop = Math.Min((int)(elapsed / duration), loops - 1);
            float t = (elapsed - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            apply(ease == Ease.Linear ? t : ease == Ease.OutQuad ? t * (2 - t) : (t - 1) * (t - 1) * ((overshoot + 1) * (t - 1) + overshoot) + 1);
            onUpdate?.Invoke();
            if (elapsed < duration * loops) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        internal static List<Tweener> tweens = new List<Tweener>();

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int awal = 0;
            return new Tweener(null, duration, () => awal = getter(), e => setter((int)Math.Round(awal + (endValue - awal) * e)));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float awal = 0;
            return new Tweener(null, duration, () => awal = getter(), e => setter(awal + (endValue - awal) * e));
        }

        internal static void Step()
        {
            foreach (Tweener t in tweens.ToArray())
            {
                float dt = t.independent ? Engine.frameTime : Time.deltaTime;
                if (!t.mati && dt > 0 && t.Step(dt))
                {
                    t.mati = true;
                    tweens.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Vektor(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> akhir)
        {
            Vector3 awal = new Vector3(), ujung = new Vector3();
            return new Tweener(t, duration, () => { awal = get(); ujung = akhir(awal); }, e => set(awal + (ujung - awal) * e));
        }

        static Tweener Sumbu(Transform t, int sumbu, float endValue, float duration)
        {
            float awal = 0;
            return new Tweener(t, duration, () => awal = t.localPosition[sumbu], e =>
            {
                Vector3 p = t.localPosition;
                p[sumbu] = awal + (endValue - awal) * e;
                t.localPosition = p;
            });
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            Vektor(t, duration, () => t.localPosition, v => t.localPosition = v, a => endValue);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) => Sumbu(t, 0, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) => Sumbu(t, 1, endValue, duration);
        public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration) => Sumbu(t, 2, endValue, duration);

        /// <summary>
        /// RotateMode.Fast moves each Euler angle straight from start to end here, so going from
        /// 350 to 10 degrees turns 340 degrees back, where DOTween takes the shortest way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Vektor(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, a => mode == RotateMode.WorldAxisAdd ? a + endValue : endValue);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            Vektor(t, duration, () => t.localScale, v => t.localScale = v, a => endValue);

        //---random offsets around the start, fading out, back at the start when done
        public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            // vibrato, randomness and snapping are ignored here, and a new random offset is taken
            // every frame. DOTween uses them to set how many shakes happen, how far their
            // directions vary and whether positions snap to whole numbers.
            Vector3 awal = new Vector3();
            return new Tweener(t, duration, () => awal = t.localPosition, e => t.localPosition = e >= 1 ? awal
                : awal + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * (strength * (fadeOut ? 1 - e : 1)))
                .SetEase(Ease.Linear);
        }

        //---stops the target's tweens where they are
        public static void DOKill(this Component target)
        {
            foreach (Tweener t in DOTween.tweens.ToArray())
            {
                if (t.target == target)
                {
                    t.mati = true;
                    DOTween.tweens.Remove(t);
                }
            }
        }
    }
}
