// Stand-in for NGUI's TweenScale: tweens the local scale of its object.
using UnityEngine;

/// <summary>Tweens transform.localScale from `from` to `to`.</summary>
public class TweenScale : UITweener
{
    /// <summary>Scale at the start.</summary>
    public Vector3 from = Vector3.one;

    /// <summary>Scale at the end.</summary>
    public Vector3 to = Vector3.one;

    /// <inheritdoc/>
    protected override void Apply(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
