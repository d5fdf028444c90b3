// Stand-in for UnityEngine.Sprite and Texture: named art assets with no pixels.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }
}
