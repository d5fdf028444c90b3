using UnityEngine;

/// <summary>
/// A pooled object waiting to go back to the generic pool named Name.
/// </summary>
public class GenericCleanupEntry
{
    public Component Value;
    public string Name;
}
