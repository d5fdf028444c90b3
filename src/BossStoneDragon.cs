using UnityEngine;

/// <summary>
/// The daily dungeon's stone dragon. It has no states of its own (StateStoneDragon is their base),
/// so it comes down the path and fights like any boss.
/// </summary>
public class BossStoneDragon : MonoBehaviour
{
    public BossController bossController;
    [System.NonSerialized]
    public BattleObject controller;

    public void Init(BattleObject owner)
    {
        controller = owner;
        bossController = new BossController(owner);
    }
}
