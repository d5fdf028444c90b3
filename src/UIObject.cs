using UnityEngine;

public class UIObject : MonoBehaviour
{
    UIWidget nguiWidget;    // For the NGui Fade In-Out Effect

    int  fadeDir; // 0 = idle, 1 = inDir, -1 = outDir
    float fadeAmount;
    float fadeTime;
    float fadeTimer;
    float startingAlpha;

    Transform transformOverride;
    [System.NonSerialized]
    public Vector3 startingScale;
    int scaleDir;
    float scaleAmount;
    float scaleTime;
    float scaleTimer;

    public const float PRESS_SCALE_AMOUNT = .1f; // Amount to scale up when pressed/pressedOrDraging
    [System.NonSerialized]
    public bool pressedOrDraging;
    [System.NonSerialized]   // Means you can't see it in the Editor
    public bool popParentOnClick;

    // Awake in on the base class
    public virtual void Awake()
    {
        nguiWidget = GetComponent<UIWidget>();
        // Scale effects act on this transform unless SetScaleEffect passes another, which then
        // stays in use for later calls.
        transformOverride = GetComponent<Transform>();
        // Captured once in Awake; both the press scale and the scale effect build on it.
        startingScale = transform.localScale;
        if ( nguiWidget ) {
            startingAlpha = nguiWidget.alpha;
        }
    }
    // Updaet - on the base class
    public virtual void Update()
    {
        // The press scale is applied after ScaleEffect, so while pressed it overrides the effect
        // on the same transform.
        ScaleEffect();
        FadeEffect();
        if ( pressedOrDraging ) {
            // The parent is scaled from this object's startingScale, not from the parent's own
            // scale.
            if (popParentOnClick) {
                transform.parent.localScale = new Vector3(startingScale.x + PRESS_SCALE_AMOUNT, startingScale.y + PRESS_SCALE_AMOUNT, startingScale.z + PRESS_SCALE_AMOUNT);
            } else {
                transform.localScale = new Vector3(startingScale.x + PRESS_SCALE_AMOUNT, startingScale.y + PRESS_SCALE_AMOUNT, startingScale.z + PRESS_SCALE_AMOUNT);
            }
        }
    }

    //
    // The Fade-In Fade-Out
    //
    // fadeUp-time, maxAlpha [0-1], nguiWidget override - set only if this class is not already initizlied with a NGUI ( aka it is sprite )
    public void SetFadeEffect( float _time, float _amount, UIWidget _widgetOverride=null ) 
    {
        // A fade needs an NGUI widget; without one the call only logs and returns.
        if( nguiWidget == null && _widgetOverride == null ) {
            Debug.LogError("Error! Trying to fade something without a sprite");
            return;
        }
        if( _widgetOverride ) { nguiWidget = _widgetOverride; }
        fadeTime = _time;
        fadeAmount = _amount;
        fadeDir = 1;
        fadeTimer = 0f;     // Reset timer, so you don't have to remember to do it when you activate pop
    }
    void FadeEffect() 
    {
        if ( nguiWidget == null || fadeDir == 0 ) { return; }

        switch( fadeDir ) 
        {
        // Phase 1 rises toward fadeAmount over fadeTime, phase -1 heads back, and the final snap
        // sets startingAlpha before going idle; the write below then gives 0 (fadeDir 0), so the
        // widget ends hidden, as the HUD's flash sprites need.
        case 1:
            if( fadeTimer >= fadeTime ) {
                nguiWidget.alpha = fadeAmount;
                fadeDir = -1;
                fadeTimer = 0f;  // We are switching directions, so we reset the timer
            }
            break;
        case -1:
            if( fadeTimer >= fadeTime ) {
                nguiWidget.alpha = startingAlpha;
                fadeDir = 0;        // I.E. dock, we are done fading
                fadeTimer = 0f;     // Reset timer, so you don't have to remember to do it when you activate pop
            }
            break;
        default:
            break;
        }

        fadeTimer += Game.Clock.deltaTime;
        float defaultA = fadeDir == -1 ? fadeAmount : 0f;
        // Clamped to at least 0.01 so the first frame already moves, and to at most 1. With
        // fadeTime 0.5 and fadeTimer 0.25, lerpAmount is 0.5; rising with fadeAmount 0.8 gives alpha 0.4.
        float lerpAmount = Mathf.Clamp(fadeTimer / fadeTime, 0.01f, 1f );  // Lerp amount

        nguiWidget.alpha = defaultA + fadeAmount * lerpAmount * fadeDir;
    }

    //
    // Scale UP/Down
    //

    // ScaleUpAmount & time].[Optional Transform override, if not using the one on this object].
    public void SetScaleEffect( float _time, float _amount, Transform _transformOverride = null ) 
    {
        scaleTime = _time;
        scaleAmount = _amount;
        if( _transformOverride ) { transformOverride = _transformOverride; }
        scaleDir = 1;
        scaleTimer = 0f;     // Reset timer, so you don't have to remember to do it when you activate pop
    }

    void ScaleEffect() 
    {
        // Idle until SetScaleEffect starts a run.
        if ( scaleDir == 0 ) { return; }

        switch( scaleDir ) 
        {
        case 1:
            if( scaleTimer >= scaleTime ) {
                transformOverride.localScale = new Vector3( startingScale.x * scaleAmount,
                    startingScale.y * scaleAmount,
                    startingScale.z * scaleAmount);
                scaleDir = -1;
                scaleTimer = 0f;  // We are switching directions, so we reset the timer
            }
           break;
        case -1:
            if( scaleTimer >= scaleTime ) {
                transformOverride.localScale = new Vector3(startingScale.x, 
                    startingScale.y, 
                    startingScale.z);
                scaleDir = 0;        // I.E. dock, we are done scaling
                scaleTimer = 0f;     // Reset timer, so you don't have to remember to do it when you activate pop
            }
           break;
        default:
            break;
        }

        scaleTimer += Game.Clock.deltaTime;
        // Falling back starts from the peak reached, startingScale plus scaleAmount.
        float defaultAmount = scaleDir == -1 ? scaleAmount: 0f;
        float lerpAmount = Mathf.Clamp(scaleTimer / scaleTime, 0.01f, 1f );  // Lerp amount

        // While rising, scale is the start plus scaleAmount times lerpAmount. With start 1, amount 0.2 and
        // lerpAmount 0.5, that gives 1.1.
        float x = startingScale.x + defaultAmount + (scaleAmount * lerpAmount * scaleDir);
        float y = startingScale.y + defaultAmount + (scaleAmount * lerpAmount * scaleDir);
        float z = startingScale.z + defaultAmount + (scaleAmount * lerpAmount * scaleDir);
        transformOverride.localScale = new Vector3( x,y,z);
    }
}
