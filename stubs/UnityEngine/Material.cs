// Stand-in for UnityEngine.Material, MaterialPropertyBlock and Shader: named shader properties keep their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        internal Dictionary<int, object> values = new Dictionary<int, object>();

        internal Material() { }

        public Material(Material source)
        {
            name = source.name;
            values = new Dictionary<int, object>(source.values);
        }

        public Color color
        {
            // With no shader, an unset _Color reads as white here; Unity returns the shader's
            // default value.
            get { return values.TryGetValue(Shader.PropertyToID("_Color"), out object c) ? (Color)c : Color.white; }
            set { SetColor("_Color", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return values.TryGetValue(Shader.PropertyToID("_MainTex_ST"), out object o) ? (Vector2)o : Vector2.zero; }
            set { values[Shader.PropertyToID("_MainTex_ST")] = value; }
        }

        public void SetFloat(string name, float value) { values[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int nameID, float value) { values[nameID] = value; }
        public void SetColor(string name, Color value) { values[Shader.PropertyToID(name)] = value; }
        public void SetColor(int nameID, Color value) { values[nameID] = value; }
        public void SetTexture(int nameID, Texture value) { values[nameID] = value; }
    }

    public class MaterialPropertyBlock
    {
        internal Dictionary<int, object> values = new Dictionary<int, object>();

        public void SetFloat(int nameID, float value) { values[nameID] = value; }
        public void SetColor(int nameID, Color value) { values[nameID] = value; }
        public void SetTexture(int nameID, Texture value) { values[nameID] = value; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        // One id per property name, the same for the whole run.
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id))
                ids[name] = id = ids.Count + 1;
            return id;
        }
    }
}
