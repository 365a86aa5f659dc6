// Stand-in for NGUI's UIEventListener: turns the OnClick and OnDrag messages the host sends into delegate calls.
using UnityEngine;

/// <summary>Forwards the click and drag messages of its object to the delegates set on it.</summary>
public class UIEventListener : MonoBehaviour
{
    /// <summary>Handler of a click on an object.</summary>
    public delegate void VoidDelegate(GameObject go);

    /// <summary>Handler of a drag on an object by delta.</summary>
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>Run on each click.</summary>
    public VoidDelegate onClick;

    /// <summary>Run on each drag step.</summary>
    public VectorDelegate onDrag;

    /// <summary>The listener of go, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    /// <summary>The click message.</summary>
    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    /// <summary>The drag message.</summary>
    public void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }
}
