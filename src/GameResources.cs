using UnityEngine;

/// <summary>
/// The game's wrappers over Resources loads and instantiation.
/// </summary>
public static class GameResources
{
    public static GameObject GetPrefab(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    /// <summary>
    /// The component T on the root of the prefab at path.
    /// </summary>
    public static T GetComponent<T>(string path) where T : Component
    {
        return Resources.Load<T>(path);
    }

    public static Sprite GetSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// All sprites at path, e.g. the frames of a sliced sheet.
    /// </summary>
    public static Sprite[] GetSprites(string path)
    {
        return Resources.LoadAll<Sprite>(path);
    }

    public static T[] LoadAll<T>(string path) where T : Object
    {
        return Resources.LoadAll<T>(path);
    }

    public static Object InstantiateRaw(Object original)
    {
        return Object.Instantiate(original);
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
    {
        return Object.Instantiate(original, position, rotation, parent);
    }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        return Object.Instantiate(original, parent);
    }

    /// <summary>
    /// A new copy of the prefab at path, returned as its component T.
    /// </summary>
    public static T InstantiateResource<T>(string path) where T : Component
    {
        return Object.Instantiate(Resources.Load<T>(path));
    }

    public static void Destroy(GameObject obj)
    {
        Object.Destroy(obj);
    }
}
