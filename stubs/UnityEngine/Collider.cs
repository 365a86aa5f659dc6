// Stand-in for UnityEngine.Collider: a collision shape (no physics: the host reports collisions).
namespace UnityEngine
{
    /// <summary>A shape that collides.</summary>
    public class Collider : Component
    {
    }
}
