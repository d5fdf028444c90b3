// Stand-in for UnityEngine.Collider2D, BoxCollider2D and CircleCollider2D: shapes in world space for the stand-in's trigger step.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        // The world point the shape is centred on.
        internal Vector3 WorldCenter { get { return transform.TransformPoint(offset); } }

        public virtual Bounds bounds { get { return new Bounds(WorldCenter, Vector3.zero); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // Ignores the transform's rotation, unlike Unity, whose BoxCollider2D bounds
                // enclose the box as it is rotated in the world.
                return new Bounds(WorldCenter, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0f));
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            }
        }

        public override Bounds bounds
        {
            get
            {
                float d = WorldRadius * 2f;
                return new Bounds(WorldCenter, new Vector3(d, d, 0f));
            }
        }
    }
}
