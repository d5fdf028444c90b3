using UnityEngine;

/// <summary>
/// Playtime clock scaled by timeMultiplier. Read deltaTime only after Tick has run this frame,
/// because it holds the value from the last Tick.
/// </summary>
public class Clock
{
    //set the time multiplier greater than 1 to fast forward
    public float timeMultiplier = 1;

    //the current tiem of the clock, this is a playtime based clock
    public float time;
    public float deltaTime;
    public float timeSinceLevelLoad;
    public float lastUpdateTime;

    //	GameTimer Controllers
    public float masterPlayerTime = 1.0f;
    public float masterEnemyTime = 1.0f;
    public float masterNeutralTime = 1.0f;

    //playtime clock toggle pause
    public bool isPaused;

    //constructer
    public Clock()
    {
        timeMultiplier = 1.0f;
        timeSinceLevelLoad = Time.timeSinceLevelLoad;
        masterPlayerTime = 1.0f;
        masterEnemyTime = 1.0f;
        masterNeutralTime = 1.0f;

        Application.targetFrameRate = 60;
    }

    public void Tick()
    {
        // For example, a 0.016 frame with timeMultiplier 2 gives 0.032. Tick does not check
        // isPaused, so the caller decides whether time advances.
        deltaTime = Time.deltaTime * timeMultiplier;
        time = time + deltaTime;
        lastUpdateTime = Time.time;
    }

    public void Pause()
    {
        isPaused = true;
    }

    public void Resume()
    {
        Application.targetFrameRate = 60;
        isPaused = false;
    }

    public void TogglePause()
    {
        isPaused = !isPaused;
    }

    /// <summary>
    /// Applies the per-side scale on top of the scaled delta: 0.032 with masterEnemyTime 0.5 gives
    /// 0.016.
    /// </summary>
    public float EnemyMoveTime()
    {
        return deltaTime * masterEnemyTime;
    }

    public float PlayerMoveTime()
    {
        return deltaTime * masterPlayerTime;
    }

    public float NeutralMoveTime()
    {
        return deltaTime * masterNeutralTime;
    }
}
