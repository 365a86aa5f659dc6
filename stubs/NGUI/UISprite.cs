// Stand-in for NGUI's UISprite: views only look it up to reach its object; nothing is drawn.
using UnityEngine;

/// <summary>A sprite widget with no members of its own.</summary>
public class UISprite : MonoBehaviour
{
}
