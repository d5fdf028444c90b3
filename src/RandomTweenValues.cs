/*
 * On wake, randomly lengthens or shortens the durations of this object's position and scale
 * tweens.
 */
using UnityEngine;

public class RandomTweenValues : MonoBehaviour 
{
    private TweenPosition tweenPos;
    private TweenScale tweenScale;
    public float positionDuration;
    public float scaleDuration;

    private void Awake()
    {
        tweenPos = GetComponent<TweenPosition>();
        tweenScale = GetComponent<TweenScale>();

        // The float Range includes both ends, so a duration of 1 with positionDuration 0.2 ends
        // anywhere from 0.8 to 1.2.
        tweenPos.duration += UnityEngine.Random.Range(-positionDuration, positionDuration);
        tweenScale.duration += UnityEngine.Random.Range(-scaleDuration, scaleDuration);
    }
}
