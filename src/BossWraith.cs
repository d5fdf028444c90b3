using UnityEngine;

/// <summary>
/// The daily dungeon's wraith: it moves by its states (StateWraith_Move, then StateWraith_Attack
/// over and over) and its attack throws a sonic wave at the hero.
/// </summary>
public class BossWraith : MonoBehaviour
{
    public BossController bossController;
    [System.NonSerialized]
    public BattleObject controller;
    State[] states;

    public void Init(BattleObject owner)
    {
        controller = owner;
        bossController = new BossController(owner);
        owner.bossController = bossController;
        states = new State[] { new StateWraith_Move(this), new StateWraith_Attack(this) };
        SetState(0);
    }

    public void SetState(int index)
    {
        states[index].EnterState();
    }

    /// <summary>
    /// Plays the animation of that name; the attack's throws the wave.
    /// </summary>
    public void AnimTrigger(string trigger)
    {
        if (trigger == "trigAttack")
        {
            EnemyProjectile wave = Game.GetGeneric<EnemyProjectile>("Proj_SonicWave", transform.position, Quaternion.identity);
            wave.Launch(controller, controller.damage);
        }
    }
}
