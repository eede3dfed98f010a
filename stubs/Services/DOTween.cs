// DOTween replacement (DG.Tweening): float tweens stepped on the engine stand-in's frames by a kept runner object,
// with the shortcuts the project calls (DOTween.To, DOFade on Text and CanvasGroup, DOAnchorPosY, SetEase, SetDelay).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only OutQuad and OutBounce exist here. DG.Tweening's Ease enum has many more curves, and
    /// OutQuad is its default ease as well.
    /// </summary>
    public enum Ease { OutQuad, OutBounce }

    /// <summary>
    /// Only SetEase and SetDelay are offered. Real DOTween tweens also take loops, callbacks such
    /// as OnComplete, and Kill, none of which exist here.
    /// </summary>
    public class Tween
    {
        internal Func<float> m_Getter;
        internal Action<float> m_Setter;
        internal float m_From, m_To, m_Duration, m_Delay, m_Elapsed;
        internal Ease m_Ease = Ease.OutQuad;
        internal UnityEngine.Object m_Target;
        internal bool m_Started;

        public Tween SetEase(Ease ease)
        {
            m_Ease = ease;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            m_Delay = delay;
            return this;
        }

        // True when it is over (done, or its target destroyed).
        internal bool Step(float dt)
        {
            if (!ReferenceEquals(m_Target, null) && m_Target == null)
                return true;
            m_Elapsed += dt;
            if (m_Elapsed < m_Delay)
                return false;
            if (!m_Started)
            {
                m_From = m_Getter();
                m_Started = true;
            }
            float t = m_Duration > 0 ? Math.Min(1f, (m_Elapsed - m_Delay) / m_Duration) : 1f;
            m_Setter(m_From + (m_To - m_From) * Evaluate(m_Ease, t));
            return t >= 1f;
        }

        static float Evaluate(Ease ease, float t)
        {
            if (ease == Ease.OutQuad)
                return t * (2f - t);
            // OutBounce
            if (t < 1f / 2.75f)
                return 7.5625f * t * t;
            if (t < 2f / 2.75f)
                return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
            if (t < 2.5f / 2.75f)
                return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
            return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
        }
    }

    public static class DOTween
    {
        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Add(null, getter, setter, endValue, duration);
        }

        internal static Tween Add(UnityEngine.Object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var tween = new Tween { m_Target = target, m_Getter = getter, m_Setter = setter, m_To = endValue, m_Duration = duration };
            TweenRunner.Get().m_Tweens.Add(tween);
            return tween;
        }
    }

    // A scene object named [DOTween], kept across scene loads, whose Update steps every tween once a frame.
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner s_Inst;
        internal readonly List<Tween> m_Tweens = new List<Tween>();

        internal static TweenRunner Get()
        {
            if (s_Inst == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Inst = go.AddComponent<TweenRunner>();
            }
            return s_Inst;
        }

        void Update()
        {
            var tweens = m_Tweens.ToArray();
            foreach (var tween in tweens)
            {
                if (tween.Step(Time.deltaTime))
                    m_Tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this Text target, float endValue, float duration)
        {
            return DOTween.Add(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Add(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return DOTween.Add(target, () => target.anchoredPosition.y, y => { var p = target.anchoredPosition; p.y = y; target.anchoredPosition = p; }, endValue, duration);
        }
    }
}
