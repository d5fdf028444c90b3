/*
 * Declares a serializable struct pairing a MonoBehaviour with a name, plus enums for crusade
 * progress and goals, download failures, dungeon popups and rewards, damage, environment effects
 * and events, and enemy states.
 */
using UnityEngine;

[System.Serializable]
public struct CREntry
{
    public MonoBehaviour Target;
    public string Name;
}

public enum CrusadeStatus
{
    inProgress,
    completed,
    collectedAward,
}

public enum CrusadeType
{    
    Run,
    Kill,
    Cast,
    Use,
    DungeonFloor,
    CriticalHits,
    AquireGold,
    PetAction,
    KillBoss,
    DealDamage,
    CompleteStage,
    Block
}

public enum DownloadFailureReason
{
	None,
	FailedToGetTime,
	FailedToParseTime,
	FailedToDownloadSettings,
	FailedToParseJSON
}

public enum DungeonPopupType
{
    Main,
    Teaser,
    Mod,
    Final,
    LevelSetDesc,
    Fountain,
}

public enum DungeonRewardState
{

    PrizeReward,
    FinalReward,
    RewardTeaser,

}

/// <summary>
/// TrueDamage is pinned at -1, so the rest count up from 0: Physical 0, Magic 1, Poison 2, Burn 3,
/// Frost 4.
/// </summary>
public enum DamageType
{
    TrueDamage = -1,
    Physical,
    Magic,
    Poison,
    Burn,
    Frost,
}

public enum DisplayTypes
{
    None,
    Splitter,
}

[System.Serializable]
public enum EnviroEffectType
{
    Freeze=1,
    Dehydrate=2,
    Cursed=3,
    Fogged=4,
}

public enum EnviroEventType
{
    None,
    SpawnItem,
    EnemySpawn,
    BirdsFlyingAbove,
    RabbitsFollowDash,
    BabyBatSpawning,
    OozeSpawnEvent,
    BugsFlyingAround,
    HeadsPoppingOutOfPuddles,
    FishJumpingOutOfWaterOverPath,
    KnightsComingAlive,
    GlobeFallRollToPlayerTapToDestroy,
    MiniBossGargoyle
}

public enum EnemyState
{
    Idle,
    Moving,
    Attacking,
    Stunned,
    Dead
}
