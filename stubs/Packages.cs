// Stand-ins for three packages the scripts use and no registry here serves: TextMesh Pro (TMPro),
// DOTween (DG.Tweening) and Cinemachine. Called members only; the tweens really run, frame by frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text { get; set; } = "";
    }

    /// <summary>Base of an input field's character validators.</summary>
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}

namespace DG.Tweening
{
    /// <summary>Moves a value from where it is when it starts to the end value over the duration.</summary>
    public class Tweener
    {
        internal Component target;
        internal Func<float> getter;
        internal Action<float> setter;
        internal float end, duration, elapsed, start;
        internal bool started;
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }

        internal static Tweener To(Component target, Func<float> getter, Action<float> setter, float end, float duration)
        {
            var tween = new Tweener { target = target, getter = getter, setter = setter, end = end, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Advances every tween by one frame with an ease-out curve; ended ones are dropped.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tween.target) { tweens.Remove(tween); continue; }
                if (!tween.started) { tween.start = tween.getter(); tween.started = true; }
                tween.elapsed += deltaTime;
                float t = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
                float eased = 1 - (1 - t) * (1 - t);
                tween.setter(tween.start + (tween.end - tween.start) * eased);
                if (t >= 1) tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            DOTween.To(target, () => target.color.a,
                a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);

        public static Tweener DOValue(this Slider target, float endValue, float duration) =>
            DOTween.To(target, () => target.value, v => target.value = v, endValue, duration);
    }
}

namespace Cinemachine
{
    public struct LensSettings
    {
        public float OrthographicSize;
        public float FieldOfView;
        public bool Orthographic;
    }

    public class CinemachineVirtualCamera : Behaviour
    {
        public LensSettings m_Lens;
    }
}
