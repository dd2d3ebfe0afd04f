// Stand-in for DOTween: CanvasGroup fades and sequences, advanced by the host loop through ManualUpdate.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal float Duration;
        private float _elapsed;
        private Action _onComplete;

        public Tween OnComplete(Action p_action)
        {
            _onComplete = p_action;
            return this;
        }

        internal virtual void Goto(float p_time)
        {
        }

        internal bool Advance(float p_deltaTime)
        {
            _elapsed = Math.Min(_elapsed + p_deltaTime, Duration);
            Goto(_elapsed);
            if (_elapsed < Duration) return false;
            _onComplete?.Invoke();
            return true;
        }
    }

    public class Tweener : Tween
    {
        private readonly CanvasGroup _target;
        private readonly float _to;
        private float? _from;

        internal Tweener(CanvasGroup p_target, float p_to, float p_duration)
        {
            _target = p_target;
            _to = p_to;
            Duration = p_duration;
            DOTween.Active.Add(this);
        }

        internal override void Goto(float p_time)
        {
            _from ??= _target.alpha;
            _target.alpha = p_time >= Duration ? _to : _from.Value + (_to - _from.Value) * p_time / Duration;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> _tweens = new List<Tween>();

        public Sequence Join(Tween p_tween)
        {
            DOTween.Active.Remove(p_tween);
            _tweens.Add(p_tween);
            Duration = Math.Max(Duration, p_tween.Duration);
            return this;
        }

        internal override void Goto(float p_time)
        {
            foreach (var tween in _tweens)
                tween.Goto(Math.Min(p_time, tween.Duration));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Active = new List<Tween>();

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            Active.Add(sequence);
            return sequence;
        }

        public static void ManualUpdate(float p_deltaTime, float p_unscaledDeltaTime)
        {
            foreach (var tween in Active.ToList())
            {
                if (tween.Advance(p_deltaTime))
                    Active.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup p_target, float p_endValue, float p_duration) => new Tweener(p_target, p_endValue, p_duration);
    }
}
