/*
 * Spins this object around z, and linkedObject too if set, at a speed picked once in Start, and
 * stops while the game clock is paused.
 */
using UnityEngine;

public class RotateObject2D : MonoBehaviour
{
    public float rotateSpeed;
    public float variance;

    public GameObject linkedObject;

    private float newSpeed;

    private void Start()
    {
        // variance is a percentage, so speed 90 with variance 10 lands between 81 and 99 degrees
        // per second.
        newSpeed = rotateSpeed + rotateSpeed * (Random.Range(-variance, variance) / 100.0f);
    }

    private void Update()
    {
        if (!Game.Clock.isPaused)
        {
            transform.Rotate(new Vector3(0.0f, 0.0f, newSpeed) * Game.Clock.deltaTime);
            if(linkedObject != null) { linkedObject.transform.Rotate(new Vector3(0.0f, 0.0f, newSpeed) * Game.Clock.deltaTime); }
        }
    }
}
