/// <summary>
/// Achievement goal and reward codes. A goal code is also the first argument callers pass to
/// AchievementManager.UpdateProgress (0 distance, 6/10/12 pets, 9 hero distance, 14 masters, 15 prizes,
/// 16 map completion). The reward types 1 to 6 are passed as plain numbers by AchievementData.
/// </summary>
public static class Sloot
{
    public const int ACHIEVEMENT_TYPE_DISTANCE = 0;
    public const int ACHIEVEMENT_TYPE_ITEM_USE = 1;
    public const int ACHIEVEMENT_TYPE_SPELL_USE = 2;
    public const int ACHIEVEMENT_TYPE_PURCHASE = 3;
    public const int ACHIEVEMENT_TYPE_MONSTER_KILL = 4;
    public const int ACHIEVEMENT_TYPE_BLOCK = 5;
    public const int ACHIEVEMENT_TYPE_PET_BUY = 6;
    public const int ACHIEVEMENT_TYPE_EPIC_VISIT = 7;
    public const int ACHIEVEMENT_TYPE_EPIC_BUY = 8;
    public const int ACHIEVEMENT_TYPE_HERO_DISTANCE = 9;
    public const int ACHIEVEMENT_TYPE_PET_UPGRADE = 10;
    public const int ACHIEVEMENT_TYPE_HERO_MONSTER_KILL = 11;
    public const int ACHIEVEMENT_TYPE_PET_USE = 12;
    public const int ACHIEVEMENT_TYPE_CONSUMABLE_USE = 13;
    public const int ACHIEVEMENT_TYPE_MASTER_COMPLETE_CHUNK = 14;
    public const int ACHIEVEMENT_TYPE_MINIBOSS_COMPLETE = 15;
    public const int ACHIEVEMENT_TYPE_WORLD_MAP_COMPLETE = 16;
    public const int ACHIEVEMENT_TYPE_LOGIN_STREAK = 17;
    public const int ACHIEVEMENT_TYPE_LEGEND_LEVEL = 18;
    public const int ACHIEVEMENT_TYPE_LEGEND_PERK = 19;
    public const int ACHIEVEMENT_TYPE_TOWN_UNLOCK = 20;

    public const int REWARD_TYPE_COINS = 0;
}
