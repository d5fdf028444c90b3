/*
 * Holds a serialized array of sprites set in the inspector.
 */
using UnityEngine;
public class EnviroAnimSprite : MonoBehaviour
{
    [SerializeField]    
    public Sprite[] Sprites;
}
