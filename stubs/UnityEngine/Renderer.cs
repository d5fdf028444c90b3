// Stand-in for UnityEngine.Renderer, SpriteRenderer, MeshRenderer and ParticleSystemRenderer: they keep their values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        Material instance;
        [System.NonSerialized] Renderer instanceOwner;
        Dictionary<int, object> block = new Dictionary<int, object>();

        // The renderer's own copy of its material, made on first use (a clone keeps none of the original's).
        public Material material
        {
            get
            {
                if (instanceOwner != this)
                {
                    instance = instance != null ? new Material(instance) : new Material();
                    instanceOwner = this;
                }
                return instance;
            }
            set { instance = value; instanceOwner = this; }
        }

        // Sprites carry no pixels here: a renderer covers the point at its position.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public void GetPropertyBlock(MaterialPropertyBlock properties) { properties.values = new Dictionary<int, object>(block); }

        public void SetPropertyBlock(MaterialPropertyBlock properties) { block = new Dictionary<int, object>(properties.values); }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }
}
