using UnityEngine;

/// <summary>
/// Loops fade in, hold on, fade out, hold off on the game clock, and freezes while paused.
/// </summary>
public class FlashAlpha2D : MonoBehaviour
{
    public float fadeIn;
    public float fadeOut;
    public float onTime; 
    public float offTime;

    private float timer;
    private float alpha;
    /// <summary>
    /// state 0 is fade in, 1 is on, 2 is fade out, 3 is off, then back to 0. For example, 0.5, 1,
    /// 0.5, 1 gives a cycle of about 3 seconds.
    /// </summary>
    private int state;

    private Renderer _renderer;

    private void Awake ()
    {
        // Needs a SpriteRenderer on the same object.
        _renderer = GetComponent<SpriteRenderer>();
    }

    private void Start ()
    {
        state = 0;
        // alpha starts at 0, so the sprite begins invisible. Reading material makes a per-renderer
        // copy of the material.
        _renderer.material.color = new Color (1.0f, 1.0f, 1.0f, alpha);
    }

    private void Update ()
    {
        //pause
		if (!Game.Clock.isPaused) {
            
			//position here
			timer = timer + Game.Clock.deltaTime;

			//states
			switch (state) {
            
                //FadeIn
                case 0:

                    //calculate tween val for alpha
				    alpha = (timer / fadeIn);

                    //sate change on end
				    if (timer >= fadeIn) {

                        //reset time for next state
					    timer = 0;
					    // Resetting to 0 drops the overshoot, so long frames stretch each phase
					    // slightly.
					    state = 1;
				    }
				break;

                //OnTime
				case 1:
                    
                    //static alpha
				    alpha = 1.0f;
                
                    //state change on end
				    if (timer >= onTime) {
                        
                        //reset time for next state
					    timer = 0;
					    state = 2;
				    }
				break;

                //FadeOut
				case 2:
                    
                    //calculate tween for alpha
				    alpha = 1 - (timer / fadeOut);
                
                    //state change on end
				    if (timer >= fadeOut) {
                        
                        //reset time for next state
					    timer = 0;
					    state = 3;
				    }
				break;

                //OffTime
                case 3:
                    
                    //static alpha
				    alpha = 0.0f;

                    //state change on end
				    if (timer > offTime) {
					    
                        //reset time for next state
                        timer = 0;
					    state = 0;
				    }
				break;
			}

			//apply any alpha changes to renderer
			_renderer.material.color = new Color (1.0f, 1.0f, 1.0f, alpha);
		}
    }
}
