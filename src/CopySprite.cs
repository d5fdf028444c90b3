/*
 * Each frame copies whatever sprite the source renderer shows onto this object's own
 * SpriteRenderer, so this object mirrors its animation.
 */
using UnityEngine;

public class CopySprite : MonoBehaviour 
{
    public SpriteRenderer sourceRenderer;
    private SpriteRenderer myRenderer;

    private void Awake() 
    {
        myRenderer = GetComponent<SpriteRenderer>();    
    }
    
    private void Update() 
    {
        if (sourceRenderer != null)
            myRenderer.sprite = sourceRenderer.sprite;
    }
}
