using UnityEngine;

/// <summary>
/// A cannon with a barrel. A player that hits it gets it as its current cannon.
/// </summary>
public abstract class CannonBase : MonoBehaviour
{
    /// <summary>
    /// The part that turns to aim.
    /// </summary>
    public GameObject m_barrel;

    /// <summary>
    /// Starts or resumes the cannon's motion.
    /// </summary>
    public abstract void Play();

    /// <summary>
    /// Holds the cannon's motion.
    /// </summary>
    public abstract void Stop();

    /// <summary>
    /// Puts angle and place back to the start.
    /// </summary>
    public abstract void ResetToBeginning();

    /// <summary>
    /// The barrel's angle in degrees.
    /// </summary>
    public abstract float GetCurrentAngle();

    /// <summary>
    /// The barrel rotation q taken relative to the cannon's own rotation.
    /// </summary>
    public Quaternion AxialEuler(Quaternion q)
    {
        return transform.rotation * q;
    }

    void Awake()
    {
        CollisionRegister.Builder(gameObject).m_callBackCollision = OnCollisionRegister;
    }

    /// <summary>
    /// Makes this the current cannon of the player that hit it.
    /// </summary>
    protected virtual void OnCollisionRegister(Collision collision)
    {
        PlayerController player = collision.gameObject.GetComponent<PlayerController>();
        if (player != null)
        {
            player.m_currentCannon = this;
        }
    }
}
