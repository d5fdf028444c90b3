using UnityEngine;

/// <summary>
/// An environment's lasting effect (Enviro.EnvEffect). curAmount is the running total of the
/// active one; the HUD shows a curse as curAmount / maxAmount.
/// </summary>
public class EnviroEffect : MonoBehaviour
{
    public EnviroEffectType type;
    public float maxAmount;

    public static float curAmount;
}
