/*
 * Toggles all of this object's Collider2D components on the game clock. They stay off until the
 * timer passes bounceTime, then turn on for that single unpaused frame before the timer restarts,
 * so bounceTime 1 enables them for one frame roughly each second. While paused they keep their
 * last state.
 */
using UnityEngine;

public class BounceCollision : MonoBehaviour
{

    Collider2D[] col;

    public float bounceTime = 1.0f;
    private float timer = 0.0f;

    // Use this for initialization
    void Start()
    {
        timer = 0;
        // Read once at Start, so colliders added later are not toggled.
        col = GetComponents<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Game.Clock.isPaused)
        {
            timer += Game.Clock.deltaTime;
            if (timer > bounceTime)
            {
                for (int i = 0; i < col.Length; i++)
                {
                    col[i].enabled = true;
                }
                timer = 0;
            }
            else
            {
                for (int i = 0; i < col.Length; i++)
                {
                    col[i].enabled = false;
                }
            }
        }
    }
}
