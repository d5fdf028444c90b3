using UnityEngine;

/// <summary>
/// Runs a boss's current State and moves the boss through the state's points.
/// </summary>
public class BossController
{
    BattleObject owner;
    State curState;
    int pointIndex;
    float waitTime;

    public BossController(BattleObject _owner)
    {
        owner = _owner;
    }

    public void StartNewState(State state)
    {
        curState = state;
        pointIndex = 0;
        waitTime = 0;
    }

    public void Update()
    {
        if (curState != null)
            curState.Update();
    }

    /// <summary>
    /// Moves toward the state's current point; there it waits the point's delay and goes on to the
    /// next. After the last point the state has finished moving. True while at a point.
    /// </summary>
    public bool MoveToPosition()
    {
        if (curState.finishedMoving || pointIndex >= curState.moveCoords.Length)
        {
            curState.finishedMoving = true;
            return true;
        }

        Transform t = owner.transform;
        Vector3 target = curState.moveCoords[pointIndex];
        t.position = Vector3.MoveTowards(t.position, target, owner.moveSpeed * owner.enemy.SpeedFactor * Game.Clock.deltaTime);
        if (t.position != target)
            return false;

        waitTime += Game.Clock.deltaTime;
        if (waitTime >= curState.positionDelay[pointIndex])
        {
            waitTime = 0;
            pointIndex++;
            if (pointIndex >= curState.moveCoords.Length)
                curState.finishedMoving = true;
        }
        return true;
    }
}
