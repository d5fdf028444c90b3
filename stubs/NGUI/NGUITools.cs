// Stands in for NGUI's NGUITools: helpers for building the UI hierarchy.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Instantiates the prefab under the parent with a zero local transform.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.SetParent(parent.transform, false);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
        return go;
    }
}
