// Stand-in for DOTween, which is not on this machine: a small working replacement with only the
// members that the game's scripts call.
using System;
using UnityEngine;

namespace DG.Tweening;

public enum RotateMode { FastBeyond360 }

/// <summary>Turns its object's Euler angles a step each frame, by scaled time.</summary>
public class Tweener : MonoBehaviour
{
    internal Vector3 from, to;
    internal float duration, elapsed;

    void Update()
    {
        if (elapsed >= duration) return;
        elapsed += Time.deltaTime;
        transform.eulerAngles = from + (to - from) * Math.Min(elapsed / duration, 1f);
    }
}

public static class ShortcutExtensions
{
    // The angles themselves are interpolated, so (360, 0, 0) from (0, 0, 0) is one full turn.
    public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
    {
        Tweener tween = target.gameObject.AddComponent<Tweener>();
        tween.from = target.eulerAngles;
        tween.to = endValue;
        tween.duration = duration;
        return tween;
    }
}
