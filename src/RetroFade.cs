using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen fade in coarse alpha steps. dir 1 fades to the colour, -1 fades back out and then
/// turns the fade off; the speed grows by accel every second.
/// </summary>
public class RetroFade : MonoBehaviour
{
    public bool isFading;

    SpriteRenderer sprite;

    void Awake()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    public void StartFade(float accel, float stepSize, float dir, Color color)
    {
        StartCoroutine(FadeCR(accel, stepSize, dir, color));
    }

    IEnumerator FadeCR(float accel, float stepSize, float dir, Color color)
    {
        isFading = true;
        float alpha = dir > 0 ? 0f : 1f;
        float speed = 0f;
        while (dir > 0 ? alpha < 1f : alpha > 0f)
        {
            speed += accel * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha + dir * speed * Time.deltaTime);
            color.a = Mathf.Round(alpha / stepSize) * stepSize;
            sprite.color = color;
            yield return null;
        }
        isFading = false;
        if (dir < 0)
            gameObject.SetActive(false);
    }
}
