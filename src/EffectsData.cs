using UnityEngine;

/// <summary>
/// Effect settings asset (Resources "EffectsData"), loaded through Game.Effects.
/// </summary>
public class EffectsData : ScriptableObject
{
}
