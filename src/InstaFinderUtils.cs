using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills component fields by name: each component under an object is keyed "ObjectName_TypeName"
/// (a Transform on "Button" is "Button_Transform"), the name without "(Clone)" and spaces, so an
/// instantiated prefab's root keeps its prefab's keys.
/// </summary>
public static class InstaFinderUtils
{
    /// <summary>
    /// Every component on obj and its children, active or not. With two objects of one name the
    /// first in the hierarchy keeps the key.
    /// </summary>
    public static void Dic(GameObject obj, out Dictionary<string, Component> components)
    {
        components = new Dictionary<string, Component>();
        foreach (Component component in obj.GetComponentsInChildren<Component>(true))
        {
            string key = component.name.Replace("(Clone)", string.Empty).Replace(" ", string.Empty) + "_" + component.GetType().Name;
            if (!components.ContainsKey(key))
                components[key] = component;
        }
    }

    /// <summary>
    /// Sets field to the component stored under key; a missing key leaves field unchanged.
    /// </summary>
    public static void Set<T>(ref T field, string key, Dictionary<string, Component> components) where T : Component
    {
        Component component;
        if (components.TryGetValue(key, out component))
            field = (T)component;
    }
}
