// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: a part of a GameObject; Behaviour adds enabled.
namespace UnityEngine
{
    public class Component : Object
    {
        GameObject go;

        internal void Attach(GameObject owner) { go = owner; }

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public bool CompareTag(string tag) { return go.CompareTag(tag); }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        /// <summary>
        /// Only the overloads taking includeInactive exist here, whereas Unity's Component also has
        /// GetComponentInChildren&lt;T&gt;() and GetComponentsInChildren&lt;T&gt;() without it.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeState && mb.awoken && !destroyed)
                    StandIn.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        internal void SetEnabledQuiet(bool value) { isEnabled = value; }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }
}
