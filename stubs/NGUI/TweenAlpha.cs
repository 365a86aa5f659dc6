// Stand-in for NGUI's TweenAlpha: tweens an alpha that is kept in `value` (no widget to fade).
using UnityEngine;

/// <summary>Tweens value from `from` to `to`.</summary>
public class TweenAlpha : UITweener
{
    /// <summary>Alpha at the start.</summary>
    public float from = 1f;

    /// <summary>Alpha at the end.</summary>
    public float to = 1f;

    /// <summary>The current alpha.</summary>
    public float value = 1f;

    /// <inheritdoc/>
    protected override void Apply(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
    }
}
