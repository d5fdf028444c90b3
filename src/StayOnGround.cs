/*
 * Scrolls an object down with the level while the game clock runs. It removes the object once it
 * reaches Game.dummyDeath's height or outlives destroyTime. Removal goes to Game.EffectDead when
 * poolOnDestroy is set and to Game.TinyDestroy otherwise. OnEnable zeroes the timer so a reused
 * object gets a fresh lifetime.
 */
using System;
using UnityEngine;

public class StayOnGround : MonoBehaviour
{
    [NonSerialized]
    public float timer = 0f;

    [NonSerialized]
    private Transform _transform;
    [SerializeField]
    public float destroyTime;    // How long should this gameobject live?? - 0 = Forever! - good for collectibles 
    [SerializeField]
    public bool poolOnDestroy;
    void Awake()
    {
        _transform = GetComponent<Transform>();
    }

    void OnEnable()
    {
        timer = 0f;
    }

    void Update()
    {
        if (!Game.Clock.isPaused)
        {
            timer += Game.Clock.deltaTime;

            if ( Game.PlayerM.useRelativeSpeed ) {
                _transform.Translate(Vector3.down * Game.PlayerM.RelativeSpeed * Game.Clock.deltaTime);
            }

            // A destroyTime of 0 turns off the timeout and leaves only the height check.
            if ( _transform.position.y <= Game.dummyDeath.position.y || (timer > destroyTime && destroyTime != 0f) ) {
                if (poolOnDestroy) {
                    Game.EffectDead(gameObject, transform.name);
                } else {
                    Game.TinyDestroy(gameObject);
                }
            }
        }
    }
}
