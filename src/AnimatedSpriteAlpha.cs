/*
 * Fades a sprite by stepping its alpha through a list of stages on a timer driven by Game.Clock.
 * It can optionally stall while that clock is paused. After a set number of full cycles it passes
 * its game object to Game.TinyDestroy.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class AnimatedSpriteAlpha : MonoBehaviour
{

    public float[] alphaStages = new float[1];


    public float switchRate = 1.0f;
    /// <summary>
    /// -1 means cycle without limit; any other value n hands the object off on the (n+1)th wrap of
    /// the index.
    /// </summary>
    public int repeatTimes = -1;
    public int startStage;
    public bool canPause;

    private int alphaIndex;
    private float timer;
    private int repeatCount;

    private SpriteRenderer spriteRenderer;


    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        alphaIndex = startStage;
        timer = 0;
        repeatCount = 0;
    }


    void Update()
    {
        // Equivalent to !canPause || !isPaused, so the timer stalls only when pausing is allowed
        // and the clock is paused.
        if ((canPause && !Game.Clock.isPaused) || !canPause)
        {

            timer += Game.Clock.deltaTime;
            if (timer > switchRate)
            {
                // Resetting to zero instead of subtracting switchRate drops whatever time overshot
                // the threshold this frame.
                timer = 0;
                alphaIndex += 1;
                if (alphaIndex > alphaStages.Length - 1)
                {
                    alphaIndex = 0;
                    if (repeatTimes != -1)
                    {
                        repeatCount += 1;
                        // With repeatTimes 0, the first wrap makes repeatCount 1, and 1 > 0
                        // triggers the hand-off.
                        if (repeatCount > repeatTimes)
                        {
                            Debug.LogError("Possible Error Destroying Game Object .." + transform.name);
                            Game.TinyDestroy(gameObject);
                        }

                    }

                }

                // Keeps the current RGB and replaces only the alpha.
                spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alphaStages[alphaIndex]);


            }
        }

    }


}
