using UnityEngine;

/// <summary>
/// Lightning orbs bursting out evenly all around: values {orbs, min damage, max damage}.
/// </summary>
public class Starburst : MonoBehaviour
{
    public void Burst(float[] values)
    {
        Vector3 pos = transform.position;
        for (int i = 0; i < values[0]; i++)
        {
            Vector3 dir = Quaternion.Euler(0f, 0f, 360f * i / values[0]) * Vector3.up;
            SpellManager.Fire("LightningBall", pos, pos + dir, 6f, Random.Range(values[1], values[2]), DamageType.Magic, 2);
        }
        Game.TimedGenericPoolDestroy(this, 0.5f);
    }
}
