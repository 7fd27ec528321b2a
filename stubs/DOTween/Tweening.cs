// Stand-in for the DOTween tween library: Tweener, its options and the shortcuts that the scripts
// call. A tween starts on the next frame from the value it finds then, advances each frame from a
// hidden kept object's Update, lands exactly on its end value and drops when its target is
// destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, InCubic, OutCubic }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    public class Tweener
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static GameObject runner;

        readonly UnityEngine.Object target;
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 mask;
        readonly Vector3 end;
        readonly float duration;
        readonly int vibrato;
        Vector3 from;
        float elapsed;
        int loops = 1;
        int loopsDone;
        LoopType loopType;
        Ease ease;
        bool unscaled;
        bool begun;
        bool active = true;
        TweenCallback onComplete;

        /// <summary>mask picks the components tweened; a vibrato above 0 makes a punch, which
        /// shakes by end around the start value and comes back to it.</summary>
        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 mask, Vector3 end, float duration, int vibrato = 0)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.mask = mask;
            this.end = end;
            this.duration = duration;
            this.vibrato = vibrato;
            tweens.Add(this);
            if (runner == null)
            {
                runner = new GameObject("[DOTween]") { hideFlags = HideFlags.HideInHierarchy };
                UnityEngine.Object.DontDestroyOnLoad(runner);
                runner.AddComponent<TweenRunner>();
            }
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener Play() { return this; }
        public bool IsPlaying() { return active; }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            active = false;
            if (complete) Finish();
        }

        void Finish()
        {
            bool back = vibrato > 0 || loopType == LoopType.Yoyo && loops % 2 == 0;
            Apply(back ? from : Target());
            onComplete?.Invoke();
        }

        Vector3 Target()
        {
            return new Vector3(mask.x > 0 ? end.x : from.x, mask.y > 0 ? end.y : from.y, mask.z > 0 ? end.z : from.z);
        }

        void Apply(Vector3 value)
        {
            Vector3 now = getter();
            setter(new Vector3(mask.x > 0 ? value.x : now.x, mask.y > 0 ? value.y : now.y, mask.z > 0 ? value.z : now.z));
        }

        void Step()
        {
            if (target == null)
            {
                active = false;
                return;
            }
            if (!begun)
            {
                begun = true;
                from = getter();
            }
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            while (elapsed >= duration)
            {
                loopsDone++;
                if (loops >= 0 && loopsDone >= loops)
                {
                    active = false;
                    Finish();
                    return;
                }
                elapsed -= duration;
                if (duration <= 0) break;
            }
            float t = duration > 0 ? elapsed / duration : 1;
            if (vibrato > 0)
            {
                Apply(from + end * ((float)Math.Sin(t * vibrato * Math.PI) * (1 - t)));
                return;
            }
            if (loopType == LoopType.Yoyo && loopsDone % 2 == 1) t = 1 - t;
            Apply(from + (Target() - from) * Eased(t));
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        internal static void StepAll()
        {
            foreach (Tweener tween in tweens.ToList())
            {
                if (tween.active) tween.Step();
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    /// <summary>The hidden kept object's component that advances the tweens.</summary>
    public class TweenRunner : MonoBehaviour
    {
        void Update()
        {
            Tweener.StepAll();
        }
    }

    public static class ShortcutExtensions
    {
        static readonly Vector3 X = new Vector3(1, 0, 0);
        static readonly Vector3 Y = new Vector3(0, 1, 0);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, Vector3.one, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => t.position, v => t.position = v, Y, Y * endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => t.localPosition, v => t.localPosition = v, X, X * endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => t.localPosition, v => t.localPosition = v, Y, Y * endValue, duration);
        }

        /// <summary>
        /// The elasticity argument is ignored in this stub; in DOTween it sets how far the punch
        /// swings past the start on its way back.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            return new Tweener(t, () => t.position, v => t.position = v, Vector3.one, punch, duration, Math.Max(1, vibrato));
        }

        /// <summary>
        /// elasticity is ignored here too, unlike DOTween, where it shapes the rebound of the
        /// punch.
        /// </summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            return new Tweener(t, () => t.localScale, v => t.localScale = v, Vector3.one, punch, duration, Math.Max(1, vibrato));
        }

        public static Tweener DOFade(this Image image, float endValue, float duration)
        {
            return new Tweener(image, () => X * image.color.a, v => image.color = new Color(image.color.r, image.color.g, image.color.b, v.x), X, X * endValue, duration);
        }

        public static Tweener DOFade(this SpriteRenderer renderer, float endValue, float duration)
        {
            return new Tweener(renderer, () => X * renderer.color.a, v => renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, v.x), X, X * endValue, duration);
        }
    }
}
