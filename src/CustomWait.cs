using System;
using UnityEngine;

/// <summary>
/// Waits a number of seconds of the game clock, counting only the frames in which countWhile
/// returns true; callers pass () => !Clock.isPaused so the wait stops while the game is paused.
/// </summary>
public class CustomWait : CustomYieldInstruction
{
    float timeLeft;
    readonly Func<bool> countWhile;

    public CustomWait(float seconds, Func<bool> countWhile)
    {
        timeLeft = seconds;
        this.countWhile = countWhile;
    }

    public override bool keepWaiting
    {
        get
        {
            if (countWhile())
                timeLeft -= Game.Clock.deltaTime;
            return timeLeft > 0f;
        }
    }
}
