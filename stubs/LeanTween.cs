// Stand-in for the LeanTween tween library (not its code; no registry serves it): a small
// working replacement written from its callers. Tweens advance each frame by Time.deltaTime and
// end exactly on their targets.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeOutBack, easeInOutBack, easeInOutQuad, easeInOutElastic }

public class LTDescr
{
    internal GameObject owner;
    internal Func<Vector3> read;
    internal Action<Vector3> write;
    internal Vector3 from, to;
    internal float duration, elapsed;
    internal bool begun, paused, destroyOnComplete;
    internal int loopsLeft = 1;
    internal LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

    /// <summary>-1 repeats until paused.</summary>
    public LTDescr setLoopCount(int loopCount) { loopsLeft = loopCount; return this; }

    public LTDescr setDestroyOnComplete(bool doesDestroy) { destroyOnComplete = doesDestroy; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, () => gameObject.transform.position, v => gameObject.transform.position = v, to, time);
    }

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        // This stub tweens localPosition, whereas LeanTween's own RectTransform move tweens
        // anchoredPosition3D, which differs when the anchors are not centred.
        return Add(rectTrans.gameObject, () => rectTrans.localPosition, v => rectTrans.localPosition = v, to, time);
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        return Add(rectTrans.gameObject, () => rectTrans.localScale, v => rectTrans.localScale = v, to, time);
    }

    /// <summary>
    /// This stub has no resume, unlike LeanTween, so a paused tween stays put until it is cancelled
    /// or its owner is destroyed.
    /// </summary>
    public static void pause(GameObject gameObject)
    {
        foreach (LTDescr tween in tweens)
            if (tween.owner == gameObject) tween.paused = true;
    }

    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(tween => tween.owner == gameObject);
    }

    static LTDescr Add(GameObject owner, Func<Vector3> read, Action<Vector3> write, Vector3 to, float time)
    {
        LTDescr tween = new LTDescr { owner = owner, read = read, write = write, to = to, duration = time };
        tweens.Add(tween);
        return tween;
    }

    internal static void Clear() { tweens.Clear(); }

    internal static void Update(float deltaTime)
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.owner.destroyed) { tweens.Remove(tween); continue; }
            if (tween.paused) continue;
            if (!tween.begun)
            {
                tween.begun = true;
                tween.from = tween.read();
            }
            tween.elapsed += deltaTime;
            float t = tween.duration <= 0f ? 1f : Math.Min(tween.elapsed / tween.duration, 1f);
            if (t < 1f)
            {
                tween.write(Vector3.LerpUnclamped(tween.from, tween.to, Ease(tween.ease, t)));
                continue;
            }
            tween.write(tween.to);
            if (tween.loopsLeft < 0 || --tween.loopsLeft > 0)
            {
                tween.elapsed = 0f;
                tween.write(tween.from);
                continue;
            }
            tweens.Remove(tween);
            if (tween.destroyOnComplete) UnityEngine.Object.Destroy(tween.owner);
        }
    }

    static float Ease(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeOutBack:
                t -= 1f;
                return t * t * ((s + 1f) * t + s) + 1f;
            case LeanTweenType.easeInOutBack:
                float s2 = s * 1.525f;
                t *= 2f;
                if (t < 1f) return 0.5f * (t * t * ((s2 + 1f) * t - s2));
                t -= 2f;
                return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
            case LeanTweenType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case LeanTweenType.easeInOutElastic:
                if (t <= 0f || t >= 1f) return t;
                double c = 2 * Math.PI / 4.5, w = Math.Sin((20 * t - 11.125) * c);
                return (float)(t < 0.5f ? -Math.Pow(2, 20 * t - 10) * w / 2 : Math.Pow(2, -20 * t + 10) * w / 2 + 1);
            default:
                return t;
        }
    }
}
