// Part of the engine stand-in (no Unity member): reads the plain scene and prefab listings that stand in for Unity's
// scene and prefab files, one object a line: `path/of/object : Component Component #Tag !inactive`.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Listing
    {
        /// <summary>Makes the listed objects and components (outside the world, no Awake yet), then wires them.
        /// Returns the objects in listing order (parents made implicitly come before their children).</summary>
        internal static List<GameObject> Build(string text, string source)
        {
            var order = new List<GameObject>();
            var byPath = new Dictionary<string, GameObject>();
            var listed = new List<Component>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                    continue;
                int colon = line.IndexOf(':');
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
            Wire(listed, order);
            return order;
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
