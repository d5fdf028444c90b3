// Part of the engine stand-in (no Unity member): what Unity's serializer does for the scripts: new components with
// their serializable values never null, copies of hierarchies for Instantiate, and class lookup by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serialization
    {
        /// <summary>
        /// Nested fields deeper than this are left alone here, whereas Unity's serializer goes down
        /// to a depth of 10.
        /// </summary>
        const int kMaxDepth = 7;
        static Dictionary<string, Type> types;
        static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();
        static readonly Assembly stubs = typeof(Object).Assembly;

        internal static Component NewComponent(GameObject go, Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(r.m_Type0) == null && !r.m_Type0.IsAbstract)
                    NewComponent(go, r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(go);
            go.components.Add(c);
            FillDefaults(c, 0);
            return c;
        }

        /// <summary>The fields Unity would store for an object of this type (for the engine's own stand-ins: all of them).</summary>
        internal static List<FieldInfo> Fields(Type type)
        {
            if (fields.TryGetValue(type, out List<FieldInfo> list))
                return list;
            fields[type] = list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Storable(f.FieldType))
                        continue;
                    if (t.Assembly == stubs || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                        list.Add(f);
                }
            return list;
        }

        static bool Storable(Type t)
        {
            // Nested lists and jagged arrays pass here by recursion, such as List<List<int>> or
            // int[][], though Unity's serializer stores neither.
            if (t.IsArray)
                return t.GetArrayRank() == 1 && Storable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Storable(t.GetGenericArguments()[0]);
            // Any struct passes here, Nullable types included, whereas Unity stores a struct of
            // the game's own only if it carries [Serializable], and never a Nullable.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t) || PlainClass(t);
        }

        static bool PlainClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) &&
                (t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == stubs) && !typeof(IEnumerable).IsAssignableFrom(t) && (t.GetConstructor(Type.EmptyTypes) != null || t == typeof(AnimationCurve));
        }

        static object New(Type t)
        {
            if (t == typeof(AnimationCurve))
                return new AnimationCurve();
            return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);
        }

        /// <summary>Unity's serializer leaves no string, list, array or serializable class field null.</summary>
        internal static void FillDefaults(object obj, int depth)
        {
            if (depth > kMaxDepth)
                return;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                object v = f.GetValue(obj);
                if (v != null)
                    continue;
                Type t = f.FieldType;
                if (t == typeof(string))
                    v = "";
                else if (t.IsArray)
                    v = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    v = Activator.CreateInstance(t);
                else if (PlainClass(t) && t.Assembly != stubs || t == typeof(AnimationCurve))
                {
                    v = New(t);
                    FillDefaults(v, depth + 1);
                }
                if (v != null)
                    f.SetValue(obj, v);
            }
        }

        /// <summary>Copies a hierarchy with its components; references to objects inside it point to their copies.</summary>
        internal static GameObject CopyHierarchy(GameObject original, Dictionary<object, object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = MakeCopies(original, null, map, pairs);
            foreach (var p in pairs)
                foreach (FieldInfo f in Fields(p.Key.GetType()))
                    f.SetValue(p.Value, Copy(f.GetValue(p.Key), map, 0));
            return clone;
        }

        static GameObject MakeCopies(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, false);
            go.tag = src.tag;
            go.SetActiveQuiet(src.activeSelf);
            Transform t = go.transform, st = src.transform;
            if (parent != null)
                t.SetParent(parent, false);
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform)
                    continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.components.Add(copy);
                if (c is Behaviour b)
                    ((Behaviour)copy).SetEnabledQuiet(b.enabled);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in st.children)
                MakeCopies(child.gameObject, t, map, pairs);
            return go;
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType)
                return v;
            if (v is Object o)
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (depth > kMaxDepth)
                return null;
            Type t = v.GetType();
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (v is IList list)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                    copy.Add(Copy(item, map, depth + 1));
                return copy;
            }
            object obj = New(t);
            foreach (FieldInfo f in Fields(t))
                f.SetValue(obj, Copy(f.GetValue(v), map, depth + 1));
            return obj;
        }

        /// <summary>A class of the game or a stand-in by its name, across the loaded assemblies (and those beside them).</summary>
        internal static Type TypeByName(string name)
        {
            if (types == null || !types.ContainsKey(name))
            {
                if (types == null)
                    foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                        try { Assembly.LoadFrom(dll); } catch (Exception) { }
                types = new Dictionary<string, Type>();
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                    foreach (Type t in all)
                        if (t != null && typeof(Object).IsAssignableFrom(t) && !types.ContainsKey(t.Name))
                            types[t.Name] = t;
                }
            }
            types.TryGetValue(name, out Type found);
            types[name] = found;
            return found;
        }
    }
}
