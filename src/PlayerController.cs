using UnityEngine;

/// <summary>
/// The player's role in a round, and the cannon it is in.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// The cannon the player is in; a cannon the player hits takes its place.
    /// </summary>
    public CannonBase m_currentCannon;

    /// <summary>
    /// The cannon the player is in.
    /// </summary>
    public CannonBase GetCurrentCannonBase()
    {
        return m_currentCannon;
    }
}
