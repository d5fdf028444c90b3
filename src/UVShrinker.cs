using System.Collections;
using UnityEngine;

/// <summary>
/// The screen wipe in front of the main camera: shrinks (or grows) the wipe texture's window
/// towards a size, faster and faster, in the wipe's colour. Reset opens it fully and turns it off.
/// </summary>
public class UVShrinker : MonoBehaviour
{
    const float kFullSize = 1f;

    Material material;
    float curSize = kFullSize;

    void Awake()
    {
        material = GetComponent<Renderer>().material;
    }

    public IEnumerator ShinkTex(Color color, float accel, float size)
    {
        material.color = color;
        float speed = 0f;
        while (curSize != size)
        {
            speed += accel * Time.deltaTime;
            float step = speed * Time.deltaTime;
            curSize = Mathf.Abs(size - curSize) <= step ? size : curSize + Mathf.Sign(size - curSize) * step;
            material.SetFloat("_Size", curSize);
            yield return null;
        }
    }

    public void Reset()
    {
        curSize = kFullSize;
        material.SetFloat("_Size", curSize);
        gameObject.SetActive(false);
    }
}
