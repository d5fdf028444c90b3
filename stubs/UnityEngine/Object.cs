// Stand-in for UnityEngine.Object: the base of everything the engine owns (name, Unity's == null once destroyed,
// Instantiate cloning a hierarchy, Destroy at the end of the frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) { return Clone(original, null, false, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, new Pose(position, rotation)); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null); }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, new Pose(position, rotation)); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, new Pose(position, rotation)); }

        class Pose
        {
            public Vector3 position;
            public Quaternion rotation;
            public Pose(Vector3 p, Quaternion r) { position = p; rotation = r; }
        }

        static Object Clone(Object original, Transform parent, bool worldStays, Pose pose)
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component cmp = original as Component;
            if (cmp != null)
                go = cmp.gameObject;
            if (go == null)
            {
                // Objects outside a hierarchy get a shallow member copy, so reference fields such
                // as a material's value map or a list stay shared with the original, while Unity
                // gives the copy its own serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Serialization.CopyHierarchy(go, map);
            clone.name = go.name + "(Clone)";
            Transform t = clone.transform;
            if (parent != null)
                t.SetParent(parent, worldStays);
            if (pose != null)
            {
                t.position = pose.position;
                t.rotation = pose.rotation;
            }
            clone.GoLive();
            return cmp != null ? (Object)map[cmp] : clone;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
                return;
            StandIn.ScheduleDestroy(obj, t);
        }
    }
}
