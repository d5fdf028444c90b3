using UnityEngine;

/// <summary>
/// A boss AI state (StateWraith, StateStoneDragon): the points it moves through (moveCoords, each
/// held for positionDelay seconds by the BossController), then its action. stateTimer2 counts the
/// seconds of play since it was entered or reset.
/// </summary>
public class State
{
    public string stateName;
    public Vector3[] moveCoords = new Vector3[0];
    public float[] positionDelay = new float[0];
    public bool finishedMoving;
    public bool didStateAction;
    public float stateTimer2;

    public virtual void EnterState()
    {
        finishedMoving = false;
        didStateAction = false;
        stateTimer2 = 0;
    }

    public virtual void Update()
    {
        stateTimer2 += Game.Clock.deltaTime;
    }
}
