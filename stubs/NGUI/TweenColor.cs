// Stand-in for NGUI's TweenColor: tweens a colour that is kept in `value` (no widget to paint).
using UnityEngine;

/// <summary>Tweens value from `from` to `to`.</summary>
public class TweenColor : UITweener
{
    /// <summary>Colour at the start.</summary>
    public Color from = new Color(1f, 1f, 1f, 1f);

    /// <summary>Colour at the end.</summary>
    public Color to = new Color(1f, 1f, 1f, 1f);

    /// <summary>The current colour.</summary>
    public Color value = new Color(1f, 1f, 1f, 1f);

    /// <inheritdoc/>
    protected override void Apply(float factor)
    {
        value = Color.Lerp(from, to, factor);
    }
}
