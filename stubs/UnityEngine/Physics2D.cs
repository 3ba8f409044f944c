// Stand-in of Unity's 2D physics types (Rigidbody2D, Collider2D, CircleCollider2D,
// Collision2D): not the real thing. No simulation: bodies hold their values and never move by
// themselves; a contact is delivered by Engine.Contact calling the handlers.
namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        /// <summary>The body's place is its object's world position (x, y).</summary>
        public Vector2 position
        {
            get { return transform.position; }
            set { Vector3 p = transform.position; transform.position = new Vector3(value.x, value.y, p.z); }
        }

        /// <summary>Changes velocity as one fixed step (0.02 s) of the force would; an impulse at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force / mass : force * 0.02f / mass;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>What one side of a contact is told about the other side.</summary>
    public class Collision2D
    {
        public Collider2D collider;       // the other object's collider
        public Collider2D otherCollider;  // this object's own collider
        public GameObject gameObject;     // the other object

        public Collision2D() { }

        public Collision2D(GameObject other, Collider2D collider, Collider2D otherCollider)
        {
            gameObject = other; this.collider = collider; this.otherCollider = otherCollider;
        }

        public Transform transform { get { return gameObject != null ? gameObject.transform : null; } }
        public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }
}
