using UnityEngine;

/// <summary>
/// Same guard as StoneDragon: base.Update is skipped while the player is dead, the clock is paused
/// or life is at or below zero; the states then neither move nor act.
/// </summary>
public class StateWraith : State
{

    public BossWraith boss;

    public StateWraith(BossWraith enemy) : base()
    {
        boss = enemy;
    }

    public override void EnterState()
    {
        base.EnterState();
        boss.bossController.StartNewState(this);
    }

    protected bool Stopped { get { return !Game.PlayerM.isAlive || Game.Clock.isPaused || boss.controller.enemy.GetLifePercent() <= 0; } }

    public override void Update()
    {
        //Stops state when clock is paused.
        if(Stopped) return;
        base.Update();
    }
}

public class StateWraith_Attack : StateWraith
{

    public StateWraith_Attack(BossWraith enemy) : base(enemy)
    {
        stateName = "Attack";
        // A single move point, so positionDelay holds one entry, which starts at zero.
        moveCoords = new Vector3[]{ new Vector3(0, 1.45f, 0)};
        positionDelay = new float[1];
    }

    public override void Update()
    {
        //Update Controller
        base.Update();
        if(Stopped) return;

        //Move boss
        boss.bossController.MoveToPosition();

        if(finishedMoving && !didStateAction){ //Stops in place, then performs action.

            // Set before the trigger so the attack animation fires only once per entry into the
            // state.
            didStateAction = true; 
            // Restarts the timer so the 0.75 second wait counts from the action, not from entering
            // the state.
            stateTimer2 = 0;
            boss.AnimTrigger("trigAttack");
        }

        if(didStateAction && stateTimer2 > 0.75f){ //Changes to next state
            boss.SetState(0);
        }
    }
}

public class StateWraith_Move : StateWraith
{

    public StateWraith_Move(BossWraith enemy) : base(enemy)
    {
        stateName = "Move";
        moveCoords = new Vector3[]{ new Vector3(0, 3, 0), new Vector3(0, 4.5f, 0)};
        // Paired by index with moveCoords: 1 for the first point, 0 for the second.
        positionDelay = new float[]{1, 0};
    }

    public override void Update()
    {
        //Update Controller
        base.Update();
        if(Stopped) return;

        //Move boss
        if(boss.bossController.MoveToPosition()){

        }

        if(finishedMoving && !didStateAction){ //Stops in place, then performs action.

            didStateAction = true; 
            stateTimer2 = 0;
        }

        if(didStateAction && stateTimer2 > 0.75f){ //Changes to next state
            boss.SetState(1);
        }
    }
}
