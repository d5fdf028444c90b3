/*
 * On each enable, schedules this object's removal after destroyTime seconds, through either Game's
 * timed pool return or Unity's Destroy.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour {

    [SerializeField]
    public bool poolOnDestroy = false;
    
    [SerializeField]
    public float destroyTime = 1;

    void OnEnable()
    {
        if (poolOnDestroy)
        {
            Game.TimedEffectPoolDestroy(gameObject, destroyTime);
        }
        else
        {
            Destroy(gameObject, destroyTime);
        }
    }
}
