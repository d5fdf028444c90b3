using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One player's saved state (saved with XMLUtil). A new PlayerDef is a fresh start; the per-id lists
/// and arrays are sized to the game's tables by Init, which must run after creating or loading one.
/// </summary>
public class PlayerDef
{
    public int level = 1;
    public int xp;
    public int skillPoints;

    public int currentGold;
    public int currencyEpicCoins;
    public int currencyChallengeTickets;
    public int giftPieces;

    [XmlIgnore]
    public int CurrencyGold
    {
        get { return currentGold; }
        set { currentGold = value; }
    }

    [XmlIgnore]
    public int CurrencyEpicCoins
    {
        get { return currencyEpicCoins; }
        set { currencyEpicCoins = value; }
    }

    public int highScore;
    public int highScoreHero;
    public int furthestDailyDungeonDist;
    public bool sawTutorial;
    public int[] tipsSeen = new int[0];

    // Indexed by E.StatsOverall, E.Attribs and E.MoreOptions.
    public float[] statsOverall = new float[(int)E.StatsOverall.PetActionsUsed + 1];
    public float[] staticAttribs;
    public bool[] optionToggles = new bool[] { true, true, true, true, false, false };

    // Use items, spells, skills and gear, by id; the equipped ones by slot (-1 or null: empty).
    public List<int> ownedUseItems = new List<int>();
    public int[] curUseItems = new int[] { -1, -1, -1 };
    public List<int> ownedSpells = new List<int>();
    public int[] curSpells = new int[] { -1, -1, -1 };
    public List<int> ownedSkills = new List<int>();
    public List<bool> ownedGear = new List<bool>();
    public List<int> legendaryGearLevels = new List<int>();
    public GearDef[] curGear = new GearDef[5];

    // Runes held and worn, and each rune slot's status (-1: locked).
    public List<RuneDef> runeInventory = new List<RuneDef>();
    public List<RuneDef> runesEquipped = new List<RuneDef>();
    public int[] runeSlotStatus = new int[] { 0, -1, -1, -1 };

    public List<int> specialUnlocks = new List<int>();
    public List<float> achievementProgress = new List<float>();
    public UseItemInventory useItemInventory = new UseItemInventory();
    public BundleDef bundleOffer;

    public string lastCrusadeTimeStamp = DateTime.MinValue.ToString();
    public List<CrusadeDef> crusades = new List<CrusadeDef>();
    public List<LootChest> lootChests = new List<LootChest>();
    public List<TimedBuff> timedBuffs = new List<TimedBuff>();

    // Bonus box timers and daily counts (BonusBox).
    public string miniBonusShowTime;
    public float currentMiniBonusShowTime;
    public int miniBoxBonusDayOfYear;
    public int miniBoxDayOfYearCount;
    public int megaBoxBonusDayOfYear;
    public int megaBoxDayOfYearCount;

    public DailyLoginInfo LoginInfo = new DailyLoginInfo();
    public MapInfo MapInfo = new MapInfo();
    public PetInfo PetInfo = new PetInfo();
    public LegendInfo LegendInfo = new LegendInfo();
    public DailyDungeonInfo DungeonInfo = new DailyDungeonInfo();
    public KeyItemInfo KeyItemInfo = new KeyItemInfo();

    public PlayerDef()
    {
        staticAttribs = new float[Enum.GetValues(typeof(E.Attribs)).Length];
        // A new hero's own values (PlayerManager.GetAttribValue adds the rest to them).
        staticAttribs[(int)E.Attribs.MaxHP] = 100;
        staticAttribs[(int)E.Attribs.MaxMana] = 50;
        staticAttribs[(int)E.Attribs.Damage] = 10;
        staticAttribs[(int)E.Attribs.AtkRate] = 0.4f;
        staticAttribs[(int)E.Attribs.Range] = 1.5f;
        staticAttribs[(int)E.Attribs.MoveSpeedMax] = 2.5f;
        staticAttribs[(int)E.Attribs.ChargeTime] = 1;
        staticAttribs[(int)E.Attribs.Visibility] = 1;
        staticAttribs[(int)E.Attribs.ItemSlots] = 3;
        staticAttribs[(int)E.Attribs.MaxUseItems] = 5;
        staticAttribs[(int)E.Attribs.ItemNumberOfUsesAdd] = 5;
    }

    /// <summary>
    /// Adds an empty entry for every id of the game's tables the player's lists do not cover yet
    /// (all of them for a new player; the new ones for a save from an older version).
    /// </summary>
    public void Init()
    {
        Pad(ownedUseItems, Game.UseItemM.useItemData.useItemData.Length, 0);
        Pad(ownedSpells, Game.SpellM.spellData.Length, 0);
        Pad(ownedSkills, Game.SkillM.skillData.Length, 0);
        Pad(ownedGear, Game.GearM.gearData.Length, false);
        Pad(legendaryGearLevels, Game.GearM.gearData.Length, 0);
        // Worn gear comes back from a save without its bonuses: each slot takes its table entry.
        for (int i = 0; i < curGear.Length; i++)
            if (curGear[i] != null)
                curGear[i] = Game.GearM.GetGearByID(curGear[i].id);
        Pad(specialUnlocks, Game.Data.specialUnlocks.data.Length, 0);
        Pad(achievementProgress, Game.AchievementM.achievementData.achievementData.Length, 0f);
        if (tipsSeen.Length < Game.Data.tips.tipData.Length)
            Array.Resize(ref tipsSeen, Game.Data.tips.tipData.Length);

        MapInfo.Init();
        PetInfo.Init();
        KeyItemInfo.Init();
        LegendInfo.Init();
        useItemInventory.InitInventory();
    }

    static void Pad<T>(List<T> list, int count, T value)
    {
        while (list.Count < count)
            list.Add(value);
    }
}
