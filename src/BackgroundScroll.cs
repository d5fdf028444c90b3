/*
 * Scrolls this renderer's material texture offset on both axes at per-second speeds on the game
 * clock, holding still while paused. Other code can set either speed or raise the vertical one.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{

    public float sideScrollSpeed = 0;
    public float offsetX = 0;
    public float offsetY = 0;
    public float scrollSpeed = -0.25f;
    public float alpha = 1.0f;

    // Use this for initialization
    void Start()
    {
        offsetX = GetComponent<Renderer>().material.mainTextureOffset.x;
        offsetY = GetComponent<Renderer>().material.mainTextureOffset.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Game.Clock.isPaused)
        {
            offsetX += Game.Clock.deltaTime * sideScrollSpeed;
            offsetY += Game.Clock.deltaTime * scrollSpeed;

            // The offsets wrap only above 1. The default negative scrollSpeed drives offsetY below
            // zero without wrapping, for example to -2.5 after ten seconds at -0.25.
            if (offsetX > 1.0f)
            {
                offsetX--;
            }
            if (offsetY > 1.0f)
            {
                offsetY--;
            }

            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);
        }
    }
    public void IncreaseSpeed(float val)
    {
        scrollSpeed += val;
        // Capped at 0.5 with no lower bound, so a negative val lowers the speed freely.
        scrollSpeed = Mathf.Min(scrollSpeed, 0.5f);
    }
    public void SetSpeed(float speed, bool isSideScroll = false)
    {
        // Only one axis changes per call, picked by isSideScroll.
        if (isSideScroll)
        {
            sideScrollSpeed = speed;
        }
        else
        {
            scrollSpeed = speed;
        }
    }
}
