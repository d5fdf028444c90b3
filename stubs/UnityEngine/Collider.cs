// Stand-in for UnityEngine.Collider, BoxCollider and Rigidbody (3D): plain holders, nothing collides.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component { }
}
