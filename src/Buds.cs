/*
 * Indexes every Transform under a root by name, each wrapped in a Buddy that caches its GameObject
 * and components. GetBuds builds the dictionary. The Buds indexer logs an error for a missing name
 * and returns null instead of throwing. Get<T> and the implicit SpriteRenderer cast search the
 * cached component list by exact type.
 */
using UnityEngine;
using System.Collections.Generic;

public class Buds : Dictionary<string, Buddy>
{
    /// <summary>
    /// Hides the base indexer, so a missing key logs an error and returns null rather than throwing
    /// KeyNotFoundException. Code that holds the object as a plain Dictionary&lt;string, Buddy&gt;
    /// still gets the base indexer.
    /// </summary>
    public new Buddy this[string Key]
    {
        get
        {
            Buddy buddy;
            if (!TryGetValue(Key, out buddy)) Debug.LogError("[Buddy] -- Couldn't find buddy: " + Key);
            return buddy;
        }
        set
        {
            base[Key] = value;
        }
    }
}

public class Buddy
{
    public Transform t;
    public GameObject go;
    public List<Component> cmps = new List<Component>();
    public Buddy(Transform transform)
    {
        t = transform;
        go = t.gameObject;
        // The component list is filled once here. Components added later, including through
        // Add<T>, are not in cmps, so Get<T> will not find them.
        go.GetComponents(cmps);
    }

    public SpriteRenderer SR
    {
        get
        {
            return Get<SpriteRenderer>();
        }
    }

    public static Buds GetBuds(Transform root)
    {
        Buds buds = new Buds();
        // With includeInactive true, disabled children are included too, and so is the root
        // itself.
        Transform[] TransformList = root.gameObject.GetComponentsInChildren<Transform>(includeInactive:true);
        for (int i = 0; i < TransformList.Length; i++)
        {
            string TransformName = TransformList[i].name;
            // Cloned names lose the "(Clone)" suffix and all spaces, so "Enemy (Clone)" becomes
            // "Enemy". Names without the suffix keep their spaces.
            if (TransformName.Contains("(Clone)"))
            {
                TransformName = TransformName.Replace("(Clone)", string.Empty).Replace(" ", string.Empty);
                TransformName = TransformName.Replace(" ", string.Empty);
            }
            // A later transform with the same name replaces the earlier entry, so the last one in
            // the returned order wins.
            if (buds.ContainsKey(TransformName)) Debug.Log("[Buddy] - Warning Duplicate TransformNames :"+ TransformName +
                " *Will Override Buddy*");
            buds[TransformName] = new Buddy(TransformList[i]);
        }
        return buds;
    }

    public T Get<T>() where  T : Component
    {
  		for (int i = 0; i < cmps.Count; i++)
  		{
            // Only an exact type match counts. A subclass of T is not returned, so Get<Collider2D>
            // misses a BoxCollider2D.
            if (cmps[i].GetType() == typeof(T)) { return cmps[i] as T; }
  		}
        Debug.LogError("[Buddy] - Warning No Component Found of Type: "
            + typeof(T).ToString() +" on "+t.name);
        return null;
    }

    public T Add<T>() where T : Component
    {
        return go.AddComponent<T>();
    }

    public static void DebugLog(Dictionary<string, Buddy> buds)
    {
   		Debug.Log("Total Buddies: \n"+ buds.Count);
   		foreach (var kvp in buds)
   		{
   			Buddy b = kvp.Value;
   			List<Component> comps = b.cmps;
   			Debug.Log("Buddy: " + kvp.Key +" Has "+ comps.Count + " Components");
   			foreach(Component c in comps)
   			{
   				Debug.Log("Component == "+ c.GetType().ToString());
   			}
   		}        
    }

    public void DebugLog()
    {
        Debug.Log("Buddy: " + t.name + " Has " + cmps.Count + " Components");
        foreach (Component c in cmps)
        {
            Debug.Log("Component == " + c.GetType().ToString());
        }
    }

    //cast a buddy to a SpriteRenderer
    public static implicit operator SpriteRenderer(Buddy b)
    {
        return b.Get<SpriteRenderer>();
    }
}
