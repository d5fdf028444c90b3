using UnityEngine;

/// <summary>
/// Pulses the object's scale while enabled, to draw the eye to a button; disabling it puts the
/// scale back.
/// </summary>
public class ButtonAnimate : MonoBehaviour
{
    public float amount = 0.1f;
    public float speed = 6f;

    Vector3 startScale;
    float time;

    void Awake()
    {
        startScale = transform.localScale;
    }

    void Update()
    {
        time += Time.deltaTime;
        transform.localScale = startScale * (1f + amount * Mathf.Sin(time * speed));
    }

    void OnDisable()
    {
        transform.localScale = startScale;
    }
}
