// Part of the engine stand-in (no Unity member): reads the plain scene and prefab listings that stand in for Unity's
// scene and prefab files, one object a line: `path/of/object : Component Component #Tag !inactive`, and the inspector
// values the code relies on, one a line: `path/of/object . Component.member = value`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Builds objects from listing text in two passes: object lines make each object by its slash
    /// path, creating any missing parents, and add the named components, tag or inactive state.
    /// Value lines, told apart by " . " before any colon, wait until every object exists, so a
    /// value can name an object listed further down; they then set members by reflection. Wire runs
    /// last, so it keeps the fields that value lines set.
    /// </summary>
    internal static class Listing
    {
        /// <summary>Makes the listed objects and components (outside the world, no Awake yet), then wires them.
        /// Returns the objects in listing order (parents made implicitly come before their children).</summary>
        internal static List<GameObject> Build(string text, string source)
        {
            var order = new List<GameObject>();
            var byPath = new Dictionary<string, GameObject>();
            var listed = new List<Component>();
            var values = new List<string>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                    continue;
                int colon = line.IndexOf(':'), dot = line.IndexOf(" . ");
                if (dot >= 0 && (colon < 0 || dot < colon))
                {
                    values.Add(line);
                    continue;
                }
                GameObject go = ObjectAt((colon < 0 ? line : line.Substring(0, colon)).Trim(), byPath, order);
                if (colon < 0)
                    continue;
                foreach (string word in line.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (word[0] == '#')
                        go.tag = word.Substring(1);
                    else if (word == "!inactive")
                        go.SetActiveQuiet(false);
                    else
                    {
                        Type type = Serialization.TypeByName(word);
                        if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                            Debug.LogError(source + ": no component class named " + word);
                        else
                            listed.Add(go.GetComponent(type) ?? Serialization.NewComponent(go, type));
                    }
                }
            }
            foreach (string line in values)
                SetValue(line, byPath, order, source);
            Wire(listed, order);
            return order;
        }

        /// <summary>`path . Component.member = value`: sets a field or property of the named component on that object.</summary>
        static void SetValue(string line, Dictionary<string, GameObject> byPath, List<GameObject> order, string source)
        {
            int dot = line.IndexOf(" . "), eq = line.IndexOf('=', dot);
            string target = eq < 0 ? "" : line.Substring(dot + 3, eq - dot - 3).Trim();
            int sep = target.IndexOf('.');
            Type type = sep < 0 ? null : Serialization.TypeByName(target.Substring(0, sep));
            Component c = type == null ? null : ObjectAt(line.Substring(0, dot).Trim(), byPath, order).GetComponent(type);
            if (c == null)
            {
                Debug.LogError(source + ": no component for the value line " + line);
                return;
            }
            string member = target.Substring(sep + 1), text = line.Substring(eq + 1).Trim();
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(member, flags);
                PropertyInfo p = f == null ? t.GetProperty(member, flags) : null;
                if (f != null)
                    f.SetValue(c, Parse(f.FieldType, text, byPath, order));
                else if (p != null)
                    p.SetValue(c, Parse(p.PropertyType, text, byPath, order));
                else
                    continue;
                return;
            }
            Debug.LogError(source + ": no member " + target + " for the value line " + line);
        }

        /// <summary>A value by its type: numbers, bool, string, enum; vectors and colours as numbers; an object or component
        /// by the path of a listed object, or a prefab as `Resources/<path>`; art by name (a blank placeholder); a curve as `time value` pairs; arrays and lists as elements separated by `;`.</summary>
        static object Parse(Type type, string text, Dictionary<string, GameObject> byPath, List<GameObject> order)
        {
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                string[] parts = text.Length == 0 ? new string[0] : text.Split(';');
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                foreach (string part in parts)
                    list.Add(Parse(et, part.Trim(), byPath, order));
                if (!type.IsArray)
                    return list;
                Array array = Array.CreateInstance(et, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type.IsPrimitive)
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if ((type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && text.StartsWith("Resources/", StringComparison.Ordinal))
                return Resources.Load(text.Substring("Resources/".Length), type);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = ObjectAt(text, byPath, order);
                return type == typeof(GameObject) ? go : go.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                // Art is a blank object carrying only its name, where Unity would give the loaded
                // asset.
                var placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = text;
                return placeholder;
            }
            float[] n = Array.ConvertAll(text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries), w => float.Parse(w, CultureInfo.InvariantCulture));
            if (type == typeof(Vector2))
                return new Vector2(n[0], n[1]);
            if (type == typeof(Vector3))
                return new Vector3(n[0], n[1], n[2]);
            if (type == typeof(Color))
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            if (type == typeof(AnimationCurve))
                return Curve(n);
            throw new ArgumentException("no value line form for " + type.Name);
        }

        // Keys from `time value` pairs; each key's tangent is the slope between its neighbours (smooth).
        static AnimationCurve Curve(float[] n)
        {
            var keys = new Keyframe[n.Length / 2];
            for (int i = 0; i < keys.Length; i++)
                keys[i] = new Keyframe(n[2 * i], n[2 * i + 1]);
            for (int i = 0; i < keys.Length; i++)
            {
                Keyframe a = keys[Math.Max(i - 1, 0)], b = keys[Math.Min(i + 1, keys.Length - 1)];
                float slope = b.time > a.time ? (b.value - a.value) / (b.time - a.time) : 0f;
                keys[i].inTangent = keys[i].outTangent = slope;
            }
            return new AnimationCurve(keys);
        }

        static GameObject ObjectAt(string path, Dictionary<string, GameObject> byPath, List<GameObject> order)
        {
            GameObject go = null;
            string sofar = "";
            foreach (string part in path.Split('/'))
            {
                sofar += "/" + part;
                if (!byPath.TryGetValue(sofar, out GameObject next))
                {
                    next = new GameObject(part, false);
                    if (go != null)
                        next.transform.SetParent(go.transform, false);
                    byPath[sofar] = next;
                    order.Add(next);
                }
                go = next;
            }
            return go;
        }

        /// <summary>Each null GameObject or Component field of a listed script gets the nearest descendant named like
        /// the field (case-insensitive), or a new child of that name, holding a component of the field's class.</summary>
        internal static void Wire(List<Component> listed, List<GameObject> order)
        {
            foreach (Component c in listed)
                foreach (var f in Serialization.Fields(c.GetType()))
                {
                    Type ft = f.FieldType;
                    if (f.DeclaringType.Assembly == typeof(Object).Assembly || (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)))
                        continue;
                    if ((Object)f.GetValue(c) != null)
                        continue;
                    Transform child = Descendant(c.transform, f.Name);
                    if (child == null)
                    {
                        if (ft.IsAbstract)
                            continue;
                        // Unity would leave an unassigned reference null; here a child of the
                        // field's name is made, so the field is filled unless its type is
                        // abstract.
                        var go = new GameObject(f.Name, false);
                        go.transform.SetParent(c.transform, false);
                        order.Add(go);
                        child = go.transform;
                    }
                    if (ft == typeof(GameObject))
                        f.SetValue(c, child.gameObject);
                    else
                        f.SetValue(c, child.gameObject.GetComponent(ft) ?? (ft.IsAbstract ? null : Serialization.NewComponent(child.gameObject, ft)));
                }
        }

        static Transform Descendant(Transform root, string name)
        {
            var queue = new Queue<Transform>(root.children);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (string.Equals(t.name, name, StringComparison.OrdinalIgnoreCase))
                    return t;
                foreach (Transform c in t.children)
                    queue.Enqueue(c);
            }
            return null;
        }
    }
}
