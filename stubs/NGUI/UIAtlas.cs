// Stands in for NGUI's UIAtlas: the sheet a UISprite takes its art from. Without art the stand-in
// holds no sprites; a UISprite keeps its sprite name whatever atlas it is given.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
