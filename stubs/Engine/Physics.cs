// Stand-in for the game engine's physics (namespace UnityEngine): box colliders tested as boxes
// around their world position (scale applied, rotation ignored); StandIn.Engine sends the messages.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual (Vector3 center, Vector3 half) box() => (transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override (Vector3, Vector3) box()
        {
            Vector3 s = transform.lossyScale;
            Vector3 half = Vector3.Scale(size, s) / 2;
            return (transform.position + Vector3.Scale(center, s),
                new Vector3(System.Math.Abs(half.x), System.Math.Abs(half.y), System.Math.Abs(half.z)));
        }
    }

    public class Rigidbody : Component { }

    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual (Vector2 center, Vector2 half) box() => (transform.position, Vector2.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal override (Vector2, Vector2) box()
        {
            Vector3 s = transform.lossyScale;
            return ((Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y),
                new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2));
        }
    }
}
