// Stand-in for NGUI's TweenRotation: tweens the local rotation of its object by Euler angles.
using UnityEngine;

/// <summary>Tweens transform.localRotation from the Euler angles `from` to `to`.</summary>
public class TweenRotation : UITweener
{
    /// <summary>Euler angles at the start.</summary>
    public Vector3 from;

    /// <summary>Euler angles at the end.</summary>
    public Vector3 to;

    /// <inheritdoc/>
    protected override void Apply(float factor)
    {
        Vector3 euler = Vector3.Lerp(from, to, factor);
        transform.localRotation = Quaternion.Euler(euler.x, euler.y, euler.z);
    }
}
