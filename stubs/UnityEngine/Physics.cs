// Stand-ins for Unity's 2D physics: bodies keep their velocity and move by it each fixed step;
// there is no collision detection (the host delivers contacts), and a raycast finds nothing.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float angularVelocity;
        public bool isKinematic;

        public void AddForce(Vector2 force)
        {
            // Adds force times the fixed 0.02 step with no mass term, whereas Unity divides by the
            // body's mass.
            velocity = velocity + force * Time.frameTime;
        }
    }

    public class PhysicsMaterial2D : Object
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider : Behaviour
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other, Vector2 normal)
        {
            gameObject = other;
            contacts = new ContactPoint2D[] { new ContactPoint2D { normal = normal } };
        }

        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public ContactPoint2D[] contacts { get; private set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D();
        }
    }

    public static class LayerMask
    {
        // No layers are defined here.
        public static int NameToLayer(string layerName) { return -1; }
    }
}
