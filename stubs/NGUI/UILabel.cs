// Stand-in for NGUI's UILabel: holds the text a view writes; nothing is drawn.
using UnityEngine;

/// <summary>A text label; only its text is kept.</summary>
public class UILabel : MonoBehaviour
{
    /// <summary>The text shown.</summary>
    public string text = "";
}
