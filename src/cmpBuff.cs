using UnityEngine;

/// <summary>
/// One timed-buff icon of the HUD (Prefabs/cmpBuff): the object, its icon sprite and the flame
/// behind it (child "flame").
/// </summary>
public class cmpBuff
{
    public GameObject obj;
    public Transform t;
    public UISprite sprite;
    public UISprite flame;

    public cmpBuff(GameObject _obj)
    {
        obj = _obj;
        t = obj.transform;
        sprite = obj.GetComponent<UISprite>();
        flame = t.Find("flame").GetComponent<UISprite>();
    }
}
