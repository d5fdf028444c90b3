/*
 * Base state for the stone dragon boss: entering hands the state to the boss controller, and
 * updates are skipped while the player is dead, the clock is paused or the boss's life is at or
 * below zero.
 */
using UnityEngine;

public class StateStoneDragon : State
{

    public BossStoneDragon boss;

    public StateStoneDragon(BossStoneDragon enemy) : base()
    {
        boss = enemy;
    }

    public override void EnterState()
    {
        base.EnterState();
        boss.bossController.StartNewState(this);
    }

    public override void Update()
    {
        //Stops state when clock is paused.
        if(!Game.PlayerM.isAlive || Game.Clock.isPaused || boss.controller.enemy.GetLifePercent() <= 0) return;
        // Runs only when all three stop checks pass.
        base.Update();
    }
}
