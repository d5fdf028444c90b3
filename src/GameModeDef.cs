using UnityEngine;

/// <summary>
/// One game mode: its levels, currency, rules and the prizes it pays. gameModeData holds one per id.
/// </summary>
public class GameModeDef
{
    public int id;
    public E.GameModes gameType;
    public float goldMultiple;
    public float xpMultiple;

    public int[] levelIds;
    public bool loopAllowed;
    public bool showAreaComplete;
    public int enemyLevelGrowth;
    public float loopSpawnMultiplier = 1f;
    public bool enemiesDropGold = true;
    public int minigameID;
    public GameProgress.CurrencyTypes currency;

    public string leaderboardID_IOS;
    public string leaderboardID_ANDROID;

    // -1: no prize. The node status a finished run sets (2 and up on master nodes).
    public int finishPrizeID = -1;
    public int finishStatus = 1;
    public bool isMaster;
    public int masteredPrizeID = -1;

    /// <summary>
    /// Indexed by ModeRules (and E.ChallengeModeRules); 1 turns a rule on.
    /// </summary>
    public int[] modeRules = new int[(int)ModeRules.END];

    public GameModeDef(int _id, E.GameModes _type, float _goldMultiple, float _xpMultiple)
    {
        id = _id;
        gameType = _type;
        goldMultiple = _goldMultiple;
        xpMultiple = _xpMultiple;
    }

    public string GetLeaderboardID()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer ? leaderboardID_IOS : leaderboardID_ANDROID;
    }
}
