/*
 * Holds the tunable settings for two bonus box kinds, mini and mega: an off switch and daily show
 * caps for each, a show interval for the mini box and a roll chance for the mega box. It also
 * holds a default definition of each box, with its base gold, how many rewards it gives and the
 * pool of possible rewards.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable so Unity can store this class as a field inside other objects; a stored value
/// replaces the default written here.
/// </summary>
[Serializable]
public class BonusBoxSettings
{
    /// <summary>
    /// Header only adds a heading in the Unity inspector and has no effect at runtime.
    /// </summary>
    [Header("MINI BOX")]
    public bool disableMiniBox = false;
    public int miniBoxShowMins = 5;
    public int miniBoxDailyShowMax = 99;
    
    [Header("MEGA BOX")]
    public bool disableMegaBox = false;
    /// <summary>
    /// A float with a default of 100f; nothing in this class limits its range.
    /// </summary>
    public float megaBoxRollChance = 100f;
    public int megaBoxDailyShowMax = 99;

    //DEFAULT VALS

    public BonusBoxDef miniDef = new BonusBoxDef
    {
        type = BonusBoxType.Mini,
        baseGold = 500,
        rewardCount = 1,
        rewards = new RewardDef[]
        {
            new RewardDef()
            {
                // The mini pool has eight entries against a rewardCount of 1, and each entry pairs
                // an item type with an amount, so the potion entries give 3 and the rest give 1.
                itemType = E.LootItemTypes.PetOrbs1,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Gold250,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Gold500,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Gold1000,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.HPPotion,
                amount = 3
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.WarriorsDrink,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.ManaPot,
                amount = 3
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.MagesJuice,
                amount = 1
            }
        }
    };

    /// <summary>
    /// As an instance field initializer, this builds a new definition and a new array for every
    /// settings object, so editing one object's pool leaves the others as they are.
    /// </summary>
    public BonusBoxDef megaDef = new BonusBoxDef
    {
        type = BonusBoxType.Mega,
        baseGold = 1000,
        rewardCount = 2,
        rewards = new RewardDef[]
        {
            new RewardDef()
            {
                itemType = E.LootItemTypes.PetOrbs3,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Gold2000,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Gold3000,
                amount = 1
            },
             new RewardDef()
            {
                itemType = E.LootItemTypes.Gold4000,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Gold5000,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Epic10,
                amount = 1
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.Epic15,
                amount = 1
            },
             new RewardDef()
            {
                itemType = E.LootItemTypes.HPPotion,
                amount = 5
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.WarriorsDrink,
                amount = 3
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.ManaPot,
                amount = 5
            },
            new RewardDef()
            {
                itemType = E.LootItemTypes.MagesJuice,
                amount = 3
            },
        }
    };



}
