using UnityEngine;

/// <summary>
/// An explosion: its sound, and a blast (DamageAoE) of the given size that hits each enemy in it
/// once. It goes back to the pool after half a second.
/// </summary>
public class Explosion : MonoBehaviour
{
    public void Explode(float damage, float size, DamageType type)
    {
        transform.localScale = Vector3.one * size;
        Game.SoundM.Play2DSound(E.SoundList.Explosion, 1f, 1f);
        GameObject blast = new GameObject("Blast");
        blast.tag = "Item";
        blast.AddComponent<CircleCollider2D>().isTrigger = true;
        blast.AddComponent<DamageAoE>().SetValues(new DamageDef(damage, type), 0.2f, size, transform.position);
        Game.TimedGenericPoolDestroy(this, 0.5f);
    }
}
