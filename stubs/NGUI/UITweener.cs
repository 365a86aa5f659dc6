// Stand-in for NGUI's UITweener: the base of the tweens, which move a value from `from` to `to` over the frames.
using UnityEngine;

/// <summary>Moves a value from its start to its end over duration seconds while enabled, then stops and runs the finished callback.</summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>Seconds from start to end.</summary>
    public float duration = 1f;

    private float m_factor;
    private System.Action m_onFinished;

    /// <summary>Back to the start value, factor 0.</summary>
    public void ResetToBeginning()
    {
        m_factor = 0f;
        Apply(0f);
    }

    /// <summary>Plays on to the end from where the tween is.</summary>
    public void PlayForward()
    {
        enabled = true;
    }

    /// <summary>Sets the callback run at the end, replacing any earlier one.</summary>
    public void SetOnFinished(System.Action onFinished)
    {
        m_onFinished = onFinished;
    }

    /// <summary>Sets the tweened value at factor (0 = from, 1 = to).</summary>
    protected abstract void Apply(float factor);

    private void Update()
    {
        m_factor = duration > 0f ? System.Math.Min(1f, m_factor + Time.deltaTime / duration) : 1f;
        Apply(m_factor);
        if (m_factor >= 1f)
        {
            enabled = false;
            if (m_onFinished != null)
            {
                m_onFinished();
            }
        }
    }
}
