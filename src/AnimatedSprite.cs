/*
 * Steps a SpriteRenderer through a frame array on the game clock, looping back to repeatIndex, and
 * when repeatTimes is not -1 it finishes after repeatTimes + 1 passes. Frames come from the
 * inspector array, or when that is empty they load from Resources by the starting sprite's name
 * minus its last two characters. On finishing it can start a sibling AnimatedSprite and run a
 * callback, destroy itself or its parent, hide its renderer and pool its parent, deactivate, or
 * hold its last frame. Reset and Play only assign a sprite once Awake has cached the renderer.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(SpriteRenderer))]
public class AnimatedSprite : MonoBehaviour
{
    /// <summary>
    /// Prepended directly to the derived sprite name with no separator added.
    /// </summary>
    public string resourcePath = string.Empty;

    public int startSprite = 0;
    public int spriteCount = 1;
    public float switchRate = 1.0f;
    public bool canPause = false;
    /// <summary>
    /// -1 loops forever. Any other value finishes the animation on wrap number repeatTimes + 1, so
    /// 0 finishes after a single pass.
    /// </summary>
    public int repeatTimes = -1;
    public int repeatIndex = 0;

    public bool destroyOnFinished = true;
    public bool destroyParent = true;
    public bool hideWhenFinished = false;
    public bool hideOnFinishedSR = false;
    public bool throwIntoPool = false;
    public bool playOnAwake = true;

    public string playAnimSpriteWhenFinished = string.Empty;

    private int spriteIndex = 0;
    private float timer = 0.0f;
    private int repeatCount = 0;
    private string spriteName = string.Empty;
    /// <summary>
    /// While true the timer still runs but frames never change. It is set when playOnAwake is false
    /// or when a non-destroying animation finishes, and only Play clears it.
    /// </summary>
    private bool holdSprite = false;

    private SpriteRenderer spriteRenderer;
    public Sprite[] sprites;

    private AnimatedSprite nextAnim;

    public Action callback = null;

    public int GetCurrentIndex()
    {
        return spriteIndex;
    }

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteIndex = startSprite;
        timer = 0.0f;
        repeatCount = 0;
        spriteName = spriteRenderer.sprite.name;
        // Drops the last two characters, so a sprite named "fire_01" gives "fire_". A name shorter
        // than two characters throws here.
        spriteName = spriteName.Remove(spriteName.Length - 2);
        if (sprites.Length == 0)
        {
            sprites = Resources.LoadAll<Sprite>(resourcePath + spriteName);
        }
        if (!string.IsNullOrEmpty(playAnimSpriteWhenFinished))
        {
            // Looks up a sibling by name under the same parent, so this needs a parent and a
            // sibling of that name carrying an AnimatedSprite.
            nextAnim = transform.parent.Find(playAnimSpriteWhenFinished).GetComponent<AnimatedSprite>();
        }
        if (!playOnAwake)
        {
            holdSprite = true;
        }
    }

    void OnEnable()
    {
        spriteRenderer.enabled = true;
        // The name is re-derived but the frames are not reloaded. Reset does not touch holdSprite,
        // so a held animation stays held after being re-enabled.
        spriteName = spriteRenderer.sprite.name;
        spriteName = spriteName.Remove(spriteName.Length - 2);
        Reset();
    }

    public void Reset()
    {
        spriteIndex = startSprite;
        timer = 0.0f;
        repeatCount = 0;
        if (spriteRenderer == null)
        {
            return;
        }
        spriteRenderer.sprite = sprites[spriteIndex];
    }

    // Update is called once per frame
    void Update()
    {
        // True unless canPause is set and the clock is paused.
        if ((canPause && !Game.Clock.isPaused) || !canPause)
        {
            timer += Game.Clock.deltaTime;
            // The timer resets to zero rather than subtracting switchRate, so any overshoot is
            // dropped and each frame lasts at least switchRate.
            if (timer > switchRate && !holdSprite)
            {
                timer = 0.0f;
                spriteIndex++;
                // Fires on stepping past the last of spriteCount frames, for example when index 3
                // becomes 4 with spriteCount 4.
                if (spriteIndex > spriteCount - 1)
                {
                    if (repeatTimes != -1)
                    {
                        repeatCount++;
                        if (repeatCount > repeatTimes)
                        {
                            if (destroyOnFinished)
                            {
                                // PlayNext runs before the destroy, so the chained animation and
                                // the callback still fire.
                                if (destroyParent)
                                {
                                    PlayNext();
                                    Debug.LogError("[AnimatedSprite] (Possible Error Due to Not pooling): Destroying parent: " + transform.parent.name);
                                    Game.TinyDestroy(transform.parent.gameObject);
                                }
                                else
                                {
                                    PlayNext();
                                    // Hides the renderer and keeps this object alive, returning
                                    // the parent to the pool only when throwIntoPool is also set.
                                    if(hideOnFinishedSR)
                                    {
                                        spriteRenderer.enabled = false;
                                        if(throwIntoPool)
                                        {
                                            Game.EffectDead(transform.parent.gameObject, transform.parent.name);
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("[AnimatedSprite] (Possible Error Due to Not pooling): Destroying this: " + this.name);
                                        Game.TinyDestroy(this.gameObject);
                                    }
                                }
                            }
                            else
                            {
                                // This path calls the callback directly instead of through
                                // PlayNext, so nextAnim only starts if hideWhenFinished is set. It
                                // pins the index to the last frame.
                                holdSprite = true;
                                if (callback != null)
                                {
                                    callback();
                                }
                                spriteIndex = spriteCount - 1;
                            }
                            // Runs after either branch above, so a destroying animation can also
                            // start nextAnim a second time here before deactivating.
                            if (hideWhenFinished)
                            {
                                if (nextAnim)
                                {
                                    nextAnim.Play();
                                }
                                gameObject.SetActive(false);
                            }
                        }
                    }
                    // A finished animation that holds keeps its last frame.
                    if (!holdSprite)
                    {
                        spriteIndex = repeatIndex;
                    }
                }
                if(sprites.Length == 0)
                {
                    Debug.LogError("[AnimatedSprite] --> NoSpritesFound on: " + transform.name + " " + transform.parent.name);
                }
                else if(spriteIndex < 0 || spriteIndex >= sprites.Length)
                {
                    Debug.LogError("[AnimatedSprite] --> spriteIndex Out of Range on: " + transform.name + " " + transform.parent.name);
                }
                // Clamp keeps the assignment in range after logging, for example index 5 with 4
                // sprites shows frame 3.
                spriteRenderer.sprite = sprites[Mathf.Clamp(spriteIndex, 0, sprites.Length - 1)];
            }
        }
    }

    /// <summary>
    /// Starts the chained animation first and runs the callback after it.
    /// </summary>
    private void PlayNext()
    {
        if (nextAnim)
        {
            nextAnim.Play();
        }
        if (callback != null)
        {
            callback();
        }
    }



    [ContextMenu("Play")]
    public void Play()
    {
        // If the object was inactive, this fires OnEnable and so Reset, which also clears
        // repeatCount. An already active object keeps its repeatCount.
        gameObject.SetActive(true);
        timer = 0.0f;
        holdSprite = false;
        spriteIndex = startSprite;
        if(spriteRenderer == null)
        {
            return;
        }
        spriteRenderer.sprite = sprites[spriteIndex];
    }

    public void SetSprite(string spritePath)
    {
        // Replaces the frame array only. The shown sprite and the index change at the next switch.
        sprites = GameResources.GetSprites(spritePath);
    }
    public void SetSpriteIndex(int index)
    {
        // Does not update spriteIndex, so the next switch continues from the old index.
        spriteRenderer.sprite = sprites[index];
    }


}
