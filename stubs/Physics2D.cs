// Plain stand-in for the Unity engine, not Unity itself: every collider is an axis-aligned box of its
// size around its object's position (rotation is not taken in), used for triggers, clicks and
// OverlapCircleAll; bodies move only where a hinge puts them.
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return Mathf.Abs(a.x - b.x) * 2f < size.x + other.size.x && Mathf.Abs(a.y - b.y) * 2f < size.y + other.size.y;
        }

        internal bool OverlapPoint(Vector2 point)
        {
            return OverlapCircle(point, 0f);
        }

        internal bool OverlapCircle(Vector2 point, float radius)
        {
            Vector3 c = transform.position;
            float dx = Mathf.Abs(point.x - c.x) - size.x / 2f;
            float dy = Mathf.Abs(point.y - c.y) - size.y / 2f;
            dx = dx > 0f ? dx : 0f;
            dy = dy > 0f ? dy : 0f;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class Rigidbody2D : Component
    {
    }

    /// <summary>
    /// Each frame, before the triggers, puts its connected body where the joint's object is.
    /// </summary>
    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return EngineLoop.ActiveColliders().Where(c => c.OverlapCircle(point, radius)).ToArray();
        }
    }
}
