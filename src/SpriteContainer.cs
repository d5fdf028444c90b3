/*
 * Only holds an inspector-assigned sprite array; it has no behavior.
 */
using UnityEngine;

public class SpriteContainer : MonoBehaviour
{
    [SerializeField]
    public Sprite[] Sprites;
}
