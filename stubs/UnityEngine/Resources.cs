// Stand-in for UnityEngine.Resources: assets read from Resources/ in the build output. <path>.prefab is a prefab
// listing (a template), .xml/.txt/.bytes a TextAsset, .asset a one-line file naming the asset's class. Without a
// file: a Component or GameObject type gives a blank template, a ScriptableObject a fresh instance, art and audio
// types and untyped loads a blank placeholder named after the path; TextAsset and abstract types give null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] extensions = { ".prefab", ".asset", ".xml", ".txt", ".bytes" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            string file = FileFor(path);
            // Without a file, the key carries the type, so each asked type gets its own blank,
            // where Unity gives null; with a file, every type shares one loaded asset.
            string key = file ?? path + "|" + type.FullName;
            if (!cache.TryGetValue(key, out Object asset) || asset == null)
            {
                asset = file != null ? Read(file, path) : Blank(path, type);
                cache[key] = asset;
            }
            if (asset == null || type.IsInstanceOfType(asset))
                return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
                return go.GetComponent(type);
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (Directory.Exists(dir))
            {
                var files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
                foreach (string f in files)
                {
                    string rel = Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "Resources"), f).Replace('\\', '/');
                    T one = Load<T>(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length));
                    if (one != null && !list.Contains(one))
                        list.Add(one);
                }
            }
            else
            {
                T one = Load<T>(path);
                if (one != null)
                    list.Add(one);
            }
            return list.ToArray();
        }

        // Assets stay for as long as something holds them; nothing else is there to unload.
        public static void UnloadUnusedAssets() { }

        static string FileFor(string path)
        {
            foreach (string ext in extensions)
            {
                string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(f))
                    return f;
            }
            return null;
        }

        static Object Read(string file, string path)
        {
            string ext = Path.GetExtension(file);
            if (ext == ".prefab")
                return Listing.Build(File.ReadAllText(file), file)[0];
            if (ext == ".asset")
            {
                Type type = Serialization.TypeByName(File.ReadAllText(file).Trim());
                if (type == null)
                    Debug.LogError(file + ": no class of that name");
                return type == null ? null : Blank(path, type);
            }
            return new TextAsset(file) { name = Path.GetFileName(path) };
        }

        static Object Blank(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type.IsAbstract || type == typeof(TextAsset))
                return null;
            if (type == typeof(GameObject))
                return new GameObject(name, false);
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, false);
                Component c = type == typeof(Transform) ? go.transform : Serialization.NewComponent(go, type);
                Listing.Wire(new List<Component> { c }, new List<GameObject>());
                return go;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
                return ScriptableObject.CreateInstance(type);
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = name;
            return placeholder;
        }
    }
}
