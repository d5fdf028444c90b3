/*
 * Swaps the editor-assigned sprite for a random sprite loaded from Resources, using the original
 * sprite's name as the lookup key.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SetRandomSprite : MonoBehaviour 
{
    private string spriteName;
    private SpriteRenderer spriteRenderer;
    private Sprite[] sprites;
    public string resourcePath = string.Empty;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteName = spriteRenderer.sprite.name;
        // Drops the last two characters, so "rock_01" becomes "rock_" and the lookup path is
        // resourcePath + "rock_".
        spriteName = spriteName.Remove(spriteName.Length - 2);
        sprites = Resources.LoadAll<Sprite>(resourcePath + spriteName);
    }

    private void Start()
    {
        // Integer Range excludes its upper bound, so any index from 0 to Length − 1 can be chosen.
        spriteRenderer.sprite = sprites[UnityEngine.Random.Range(0, sprites.Length)];
    }
}
