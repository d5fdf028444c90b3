// The game's enums, named as E.X by the code. Where an int of a member is stored, cast or used as an
// index, the numbering below keeps to that use.
namespace E
{
    public enum AdNetworks
    {
        Unity,
        Chartboost,
        Admob,
        AppLovin
    }

    // Value 0 names the "fx" burst sheet and prefab (fxBurst).
    public enum AnimatedSpriteType
    {
        Burst
    }

    // Indexes finalAttribValues, staticAttribs and AttributeData; MaxHP must stay 0 (PerkData).
    public enum Attribs
    {
        MaxHP,
        MaxMana,
        Damage,
        AtkRate,
        Range,
        Defense,
        MoveSpeedMax,
        MoveSpeedAccel,
        Int,
        Luck,
        Visibility,
        PlayerScale,
        PlayerXPRate,
        PetXP,
        PetActionRate,
        ItemSlots,
        MaxUseItems,
        ItemNumberOfUsesAdd,
        ItemDupeChance,
        ManaPotionBonus,
        SwordBonusDamage,
        StaffBonusDamage,
        ThrowingDamage,
        FireDamage,
        IceDamage,
        BombDamage,
        EnvironmentDamage,
        MissileCount,
        SpellBonusHP,
        CopySpellChance,
        FreeCast,
        AutoHitFireball,
        HydraFireSummon,
        CritChance,
        CritDamage,
        CritChanceDagger,
        CritBonusAxe,
        BlockDamage,
        BlockBombChance,
        MegaBombChance,
        ChargeAOE,
        ChargeTime,
        ChargeSize,
        LowHPGhostKnight,
        LowHPBonusDmg,
        VsBosses,
        BossBonusLoot,
        InstantKillChance,
        SuperRangeChance,
        KnockbackForceHack,
        ReviveMeteor,
        ReviveChance,
        ReviveLimit,
        ReviveStamina,
        Mystery,
        None
    }

    // Values are the enemy ids of BattleObjectData; None spawns nothing.
    public enum Boss
    {
        None = -1,
        GoblinKing = 20,
        GiantBat = 21,
        OozeQueen = 22,
        SwampMonster = 23,
        DemonKnight = 24,
        Lich = 25,
        Wraith = 99,
        StoneDragon = 107,
        Captain = 108
    }

    // Numbered as the ModeRules slots they set in GameModeDef.modeRules.
    public enum ChallengeModeRules
    {
        AntiMagic = (int)global::ModeRules.AntiMagic,
        BossPresent = (int)global::ModeRules.BossPresent,
        ElementalWeakness = (int)global::ModeRules.ElementalWeakness,
        ExpertCity = (int)global::ModeRules.ExpertCity,
        ExtraEnemies = (int)global::ModeRules.ExtraEnemies,
        FastEnemies = (int)global::ModeRules.FastEnemies,
        NoEnemies = (int)global::ModeRules.NoEnemies,
        NoGoldEnemyDrops = (int)global::ModeRules.NoGoldEnemyDrops,
        SlowEnemies = (int)global::ModeRules.SlowEnemies,
        ToughEnemies = (int)global::ModeRules.ToughEnemies,
        Turretless = (int)global::ModeRules.Turretless
    }

    public enum CollectItemTypes
    {
        Gold,
        HP,
        MP,
        Epic
    }

    public enum Colors
    {
        Red,
        Green,
        Grey,
        Brown,
        Pink,
        DarkPurple,
        ManaBlue,
        CautionYellow,
        DamageRed,
        HealGreen
    }

    public enum Currency
    {
        Gold,
        Epic,
        Tickets,
        Orbs,
        Perks,
        XP
    }

    public enum DamageAbilities
    {
        MBurn,
        Poison,
        Stun,
        Blind,
        Steal,
        Slow
    }

    // Values are the enemy ids of BattleObjectData; None spawns nothing.
    public enum Enemies
    {
        None = -1,
        Shroom = 2,
        GoblinKnight = 3,
        Snake = 4,
        Goblin = 5,
        Ghost = 6,
        Spider = 7,
        Thief = 8,
        DarkElves = 9,
        Bat = 10,
        MudGolem = 11,
        Ooze = 12,
        Scorpion = 13,
        Skeleton = 14,
        Skulls = 15,
        Wizards = 16,
        Ogre = 17,
        DarkKnight = 18,
        Dragon = 19,
        GoldenPigeon = 26,
        WereRabbit = 27,
        WhiteSasquatch = 28,
        MutantFrog = 29,
        FlyingBooks = 30,
        DemonCherub = 39,
        BabyBat = 40,
        RedOoze = 41,
        GoldOoze = 42
    }

    // Endless and Hero index gameModeData (StartGameMode), and so does Ultra (slot 98).
    public enum GameModes
    {
        Endless = 0,
        Hero = 1,
        WorldMapBattle = 2,
        Challenge = 3,
        Minigame = 4,
        DailyDungeon = 5,
        Arena = 6,
        Ultra = 98
    }

    // Indexes PlayerDef.curGear.
    public enum GearTypes
    {
        Weapon,
        Magic,
        Armor,
        Accessory
    }

    // Values are key item ids (KeyItemData, KeyItemInfo.keyItemLevels).
    public enum KeyItemType
    {
        CrusadeKeyItem = 20,
        BirthdayDamage = 21,
        BirthdayRange = 22,
        BirthdayscaleForce = 23
    }

    // Values are LevelDef.enviroPrefabIndex.
    public enum LevelEnviro
    {
        GoblinHills,
        DarkForest,
        GloomCaverns,
        DeadlyMarsh,
        Castle,
        DarkCastle
    }

    public enum LevelState
    {
        None,
        Event
    }

    // Below 1000: use-item ids. 1000/1001: runes, 2000-2002: loot chests (Game.ProcessLootDrops).
    // From 3000: the bonus box's currency rewards.
    public enum LootItemTypes
    {
        HPPotion = 0,
        WarriorsDrink = 1,
        ManaPot = 2,
        MagesJuice = 3,
        RuneCommon = 1000,
        RuneEpic = 1001,
        LootChestTier1 = 2000,
        LootChestTier2 = 2001,
        LootChestTier3 = 2002,
        Gold250 = 3000,
        Gold500 = 3001,
        Gold1000 = 3002,
        Gold2000 = 3003,
        Gold3000 = 3004,
        Gold4000 = 3005,
        Gold5000 = 3006,
        Epic10 = 3100,
        Epic15 = 3101,
        PetOrbs1 = 3200,
        PetOrbs3 = 3201
    }

    // Sent to the server by name. 7-9 are the distance runs and 31-33 the currency earned per mode
    // (Game.ReportGameOverMetrics casts those numbers).
    public enum MetricType
    {
        GameStartClassic = 0,
        GameStartHero = 1,
        GameStartStory = 2,
        GameStartDailyDungeon = 3,
        MiniGameDuration = 4,
        MonsterKillsAll = 5,
        MonsterKillsClassic = 6,
        RunClassic = 7,
        RunHero = 8,
        RunDailyDungeon = 9,
        MonsterKillsHero = 10,
        MonsterKillsDailyD = 11,
        MonsterKillsWorldMap = 12,
        MonsterKillsMiniGame = 13,
        RunesFoundCommon = 14,
        RunesFoundEpic = 15,
        RunePageOpened = 16,
        HolidayShopOpened = 17,
        HubShopRefill = 18,
        HubShopBoughtGoldItem = 19,
        HubShopBoughtEpicItem = 20,
        BoxBaseGoldGiven = 21,
        PartyPrizeWindowShown = 22,
        PartyQuestWindowOpened = 23,
        EpicEarnedHero = 31,
        GoldEarnedClassic = 32,
        GoldEarnedDailyDungeon = 33
    }

    // Values are static spawn ids (BattleObjectData) where DailyDungeonDef.MiscWave uses them so.
    public enum Misc
    {
        None = -1,
        buffer = -2,
        Levelend = -3,
        GoldPouch = 31,
        GoldBag = 32,
        XPPouch = 33,
        XPBag = 34,
        BronzeChest = 35,
        SilverChest = 36,
        GoldChest = 37,
        EpicChest = 38,
        ItemPouch = 53
    }

    public enum Months
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }

    // Indexes PlayerDef.optionToggles (2: screen flash, 4: hide damage numbers).
    public enum MoreOptions
    {
        Music,
        Sound,
        ScreenFlash,
        Tips,
        HideDamageNumbers,
        ShowDebugInfo
    }

    // Indexes MusicData.data.
    public enum MusicList
    {
        Adv1,
        Adv2,
        DarkCastle,
        Menu,
        Minigame
    }

    public enum NodeType
    {
        Battle,
        Challenge,
        Dungeon,
        Endless,
        Gamemode,
        Minigame,
        Shop,
        Story
    }

    public enum OtherPrizes
    {
    }

    public enum PopupList
    {
        Info,
        News,
        SaleActive,
        PremiumShop,
        BundleInfo,
        Prize,
        ConsolationPrize,
        ChallengeOver,
        DailyLogin,
        NodeBattle,
        NodeEndless,
        NodeStory,
        NodeChallenge,
        NodeMinigame,
        NodeMerchant,
        TinyPrize
    }

    public enum ShopItemTypes
    {
        Gear,
        Item,
        KeyItem,
        Spell
    }

    public enum SoundList
    {
        Default,
        ButtonClickChunk,
        UIHover,
        UIEquip,
        UIPurchase,
        UINewBest,
        UIAchievementComplete,
        Explosion,
        GoldPickup,
        PlayerActionSuccess,
        PlayerBluntHit,
        PlayerDamage,
        PlayerHitStaticObject,
        PlayerSpellFireball,
        PlayerPickUpChest,
        PlayerPickUpPouch,
        PlayerPickUpXP
    }

    public enum SpawnTypes
    {
        Enemy,
        Item
    }

    // Values are static spawn ids (BattleObjectData); None spawns nothing.
    public enum StaticEnemies
    {
        None = -1,
        Stump = 0,
        Bush = 1,
        Gem = 43,
        DarkBush = 44,
        Rock = 45,
        Barrier = 46,
        Weed = 47,
        Vines = 48,
        BeigePot = 49,
        ArmorSuit = 50,
        Bones = 51,
        PurplePot = 52
    }

    // Indexes PlayerDef.statsOverall. 6, 7 and 16 are the spell, item and pet-action use counts the
    // HUD and PetManager index by number.
    public enum StatsOverall
    {
        TotalDistance = 0,
        TotalGold = 1,
        TotalKills = 2,
        TotalTimeRan = 3,
        BestDistance = 4,
        BestGold = 5,
        SpellsUsed = 6,
        ItemsUsed = 7,
        MonsterKills = 8,
        StagesBeaten = 9,
        TotalDashTime = 10,
        PetActionsUsed = 16
    }

    // Indexes PlayerManager.runStats; Distance is runStats[0].
    public enum StatsRun
    {
        Distance
    }

    public enum StatusEffects
    {
        Slow
    }

    // Index 0 keeps a button's own colour; others index GameDetails.UIColors.
    public enum UIColors
    {
        None
    }

    public enum WaveType
    {
        None,
        Boss,
        Enemy,
        Misc,
        StaticEnemy
    }
}
