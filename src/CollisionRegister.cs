using UnityEngine;

/// <summary>
/// Passes the collisions of its object to a callback.
/// </summary>
public class CollisionRegister : MonoBehaviour
{
    /// <summary>
    /// Runs for each collision of the object.
    /// </summary>
    public System.Action<Collision> m_callBackCollision;

    /// <summary>
    /// Adds a register to obj.
    /// </summary>
    public static CollisionRegister Builder(GameObject obj)
    {
        return obj.AddComponent<CollisionRegister>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (m_callBackCollision != null)
        {
            m_callBackCollision(collision);
        }
    }
}
