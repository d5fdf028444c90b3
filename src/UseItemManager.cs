/*
 * Tracks the current player's use items and runs what they do. Catalogue entries come from
 * useItemData and are read by id. Stock (ownedUseItems) and the equipped slots (curUseItems) live
 * on the current player, and each change to them is saved at once. UseItem checks the gates, takes
 * one from stock and starts the cooldown, then HandleUseItemExecution applies the item's effect by
 * id. The cooldowns array, shopAttrib, shopAttribOld and cooldownFactor persist between calls.
 * "Until the next shop" effects are undone by the next such effect or by UseItem with atRunStart.
 * Awake must run first, since it sizes cooldowns.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's use items: the catalogue (UseItemData), the stock (PlayerDef.ownedUseItems), the
/// three equipped slots, buying and refilling, and using an item in a run. props of an item are
/// {uses, price, cooldown, value, duration}; an item is used at most once per cooldown.
/// </summary>
public class UseItemManager : MonoBehaviour
{
    public UseItemData useItemData = new UseItemData();

    /// <summary>
    /// Seconds left before each item can be used again, indexed by catalogue id; 0 means ready.
    /// </summary>
    float[] cooldowns;
    // Quicksilver Shard's factor on item cooldowns, until the next shop.
    float cooldownFactor = 1f;
    // The attribute an "until the next shop" item changed and the value it replaced.
    E.Attribs shopAttrib = E.Attribs.None;
    /// <summary>
    /// Only meaningful while shopAttrib is not None.
    /// </summary>
    float shopAttribOld;

    void Awake()
    {
        // One slot per catalogue entry, so any id that GetItemById accepts is a valid index here.
        cooldowns = new float[useItemData.useItemData.Length];
    }

    void Update()
    {
        // Cooldowns only run down in unpaused game time.
        if (Game.Clock.isPaused)
            return;
        // Flooring at 0 keeps the ready test in UseItem (cooldowns[id] > 0) and GetCooldownPercent
        // exact.
        for (int i = 0; i < cooldowns.Length; i++)
            cooldowns[i] = Mathf.Max(0f, cooldowns[i] - Game.Clock.deltaTime);
    }

    public UseItemDef GetItemById(int id)
    {
        // Out-of-range ids, such as the -1 of an empty slot, give null, and the callers below skip
        // on that null.
        if (id < 0 || id >= useItemData.useItemData.Length)
            return null;
        return useItemData.useItemData[id];
    }

    public int GetItemQuantity(int id)
    {
        // Unknown ids count as 0 held rather than indexing ownedUseItems.
        return GetItemById(id) == null ? 0 : Game.PlayerM.CurPlayer.ownedUseItems[id];
    }

    public string GetItemDesc(int id)
    {
        // No null check here: an invalid id throws.
        return GetItemById(id).FinalDesc;
    }

    /// <summary>
    /// The slot the item is equipped in, or -1.
    /// </summary>
    public int IsItemEquipped(int id)
    {
        // Array.IndexOf returns the first match; EquipItem clears any earlier slot, so an id it
        // places sits in only that slot.
        return System.Array.IndexOf(Game.PlayerM.CurPlayer.curUseItems, id);
    }

    /// <summary>
    /// Slots from the player's ItemSlots on are locked and take nothing.
    /// </summary>
    public void EquipItem(UseItemDef def, int slot)
    {
        // ItemSlots works as a slot count: with a value of 2, only slots 0 and 1 accept items.
        if (def == null || slot >= Game.PlayerM.GetAttribValue(E.Attribs.ItemSlots))
            return;
        int old = IsItemEquipped(def.id);
        // Clearing the old slot first keeps the item from being equipped twice. Whatever sat in
        // the target slot is simply overwritten.
        if (old != -1)
            Game.PlayerM.CurPlayer.curUseItems[old] = -1;
        Game.PlayerM.CurPlayer.curUseItems[slot] = def.id;
        SaveDataManager.SavePlayerData();
    }

    public void UnEquipItem(int slot)
    {
        // No range check: a slot outside curUseItems throws.
        Game.PlayerM.CurPlayer.curUseItems[slot] = -1;
        SaveDataManager.SavePlayerData();
    }

    public int GetMaxQuantity(UseItemDef def)
    {
        // A special item (costType -1) can be held once; any other is capped by the MaxUseItems
        // static attribute, truncated to int.
        return def.costType == -1 ? 1 : (int)Game.PlayerM.CurPlayer.staticAttribs[(int)E.Attribs.MaxUseItems];
    }

    /// <summary>
    /// Adds amount to the stock, up to the most the player may carry. A purchase first pays the
    /// price (props[1]) in the item's currency and adds nothing without enough of it; a special
    /// item (costType -1) cannot be bought.
    /// </summary>
    public bool BoughtItem(UseItemDef def, bool purchased = false, int amount = 1)
    {
        if (def == null)
            return false;
        if (purchased)
        {
            int price = (int)def.props[1];
            // costType 1 pays in Epic; every other payable costType pays in Gold (next line).
            if (def.costType == -1 || def.isMaxed() || !Game.PlayerM.GetHasEnoughCurrency(price, def.costType))
                return false;
            Game.PlayerM.DecreaseCurrency(def.costType == 1 ? E.Currency.Epic : E.Currency.Gold, price);
        }
        // Adds up to the cap but never lowers stock already above it. With a cap of 5: holding 3
        // and adding 4 gives min(7, 5) = 5; holding 7 gives min(8, 7) = 7. It still returns true
        // when nothing was added.
        Game.PlayerM.CurPlayer.ownedUseItems[def.id] = Mathf.Min(GetItemQuantity(def.id) + amount, Mathf.Max(GetMaxQuantity(def), GetItemQuantity(def.id)));
        SaveDataManager.SavePlayerData();
        return true;
    }

    /// <summary>
    /// {gold to fill every equipped gold item to its maximum, how many items that adds}.
    /// </summary>
    public int[] GetRefillGoldCost()
    {
        int cost = 0, count = 0;
        foreach (int id in Game.PlayerM.CurPlayer.curUseItems)
        {
            UseItemDef def = GetItemById(id);
            // Only costType 0 items count, and empty slots fail the null test.
            if (def == null || def.costType != 0)
                continue;
            // Priced with def.cost per missing item, not props[1]: with a cap of 5, 2 held and a
            // cost of 10, this adds 3 items and 30 gold.
            int missing = Mathf.Max(0, GetMaxQuantity(def) - GetItemQuantity(id));
            count += missing;
            cost += missing * def.cost;
        }
        return new int[] { cost, count };
    }

    /// <summary>
    /// Fills the equipped gold items for GetRefillGoldCost's price; without that much gold nothing
    /// changes.
    /// </summary>
    public bool Refill()
    {
        int[] refill = GetRefillGoldCost();
        // With nothing to fill, it returns false without charging.
        if (refill[1] == 0 || !Game.PlayerM.HasCurrency(E.Currency.Gold, refill[0]))
            return false;
        Game.PlayerM.DecreaseCurrency(E.Currency.Gold, refill[0]);
        foreach (int id in Game.PlayerM.CurPlayer.curUseItems)
        {
            UseItemDef def = GetItemById(id);
            if (def != null && def.costType == 0)
                Game.PlayerM.CurPlayer.ownedUseItems[id] = Mathf.Max(GetMaxQuantity(def), GetItemQuantity(id));
        }
        SaveDataManager.SavePlayerData();
        return true;
    }

    /// <summary>
    /// The part of the item's cooldown still to run, 1 just after a use and 0 when ready.
    /// </summary>
    public float GetCooldownPercent(int id)
    {
        UseItemDef def = GetItemById(id);
        // Measured against the full cooldown under the current factor. With a cooldown of 10, a
        // factor of 0.5 and 2.5 seconds left, the result is 2.5 / 5 = 0.5. An item with no
        // cooldown reads as 0, which also avoids dividing by zero.
        return def == null || def.props[2] <= 0f ? 0f : Mathf.Clamp01(cooldowns[id] / (def.props[2] * cooldownFactor));
    }

    /// <summary>
    /// Uses one of the item: it needs stock and a mode that allows items (the hub shop's special
    /// item needs neither), a living player and its cooldown run out. atRunStart only readies the
    /// item for a new run and ends the effects kept "until the next shop".
    /// </summary>
    public bool UseItem(int id, bool atRunStart = false, bool readyNow = false)
    {
        UseItemDef def = GetItemById(id);
        if (atRunStart)
        {
            // A new run restores any shop attribute and the cooldown factor.
            if (cooldownFactor != 1f || shopAttrib != E.Attribs.None)
                EndShopEffect();
            // Without readyNow, a cooldown carries over into the new run.
            if (def != null && readyNow)
                cooldowns[id] = 0f;
            return false;
        }
        // The special item skips the stock and NoUseItems checks, but not the cooldown or the
        // living-player checks.
        bool special = id == Game.PlayerM.specialItemId;
        // def is tested before cooldowns[id], so an invalid id never indexes the array.
        if (def == null || (!special && (GetItemQuantity(id) <= 0 || Game.GetRule(ModeRules.NoUseItems))) || cooldowns[id] > 0f || !Game.PlayerM.isAlive)
            return false;
        // A successful ItemDupeChance roll keeps the item: at 20, one use in five costs nothing.
        if (!special && !Utils.RollChance(Game.PlayerM.GetAttribValue(E.Attribs.ItemDupeChance), 0))
            Game.PlayerM.CurPlayer.ownedUseItems[id]--;
        // Scaled by the factor in force at the moment of use.
        cooldowns[id] = def.props[2] * cooldownFactor;
        // Any item use may grant 5 mana on a ManaPotionBonus roll.
        if (Utils.RollChance(Game.PlayerM.GetAttribValue(E.Attribs.ManaPotionBonus), 0))
            Game.PlayerM.IncrementMana(5f);
        HandleUseItemExecution(id, true);
        return true;
    }

    /// <summary>
    /// Does what the item does. A player's use counts toward the item stats, achievements and
    /// crusades; an event's (SpawnItem, EnemySpawn) does not.
    /// </summary>
    public void HandleUseItemExecution(int id, bool playerUse)
    {
        // def is not checked here; callers must pass a valid id, as UseItem does.
        UseItemDef def = GetItemById(id);
        // props[3] and props[4] drive most cases; several cases read def.values instead.
        float value = def.props[3];
        float duration = def.props[4];
        Vector3 pos = Game.PlayerM.goPlayer.transform.position;
        if (!string.IsNullOrEmpty(def.useFXPrefab))
        {
            // The prefab is registered before GetEffect asks for it; the effect goes back to its
            // pool after 1 second.
            Game.AddEffectPrefabToDic(def.useFXPrefab);
            GameObject fx = Game.GetEffect(def.useFXPrefab, pos, Quaternion.identity);
            if (fx != null)
                Game.TimedEffectPoolDestroy(fx, 1f);
        }
        // Ids that share a case differ only in their own props or values.
        switch (id)
        {
            case 0: case 1: case 17: case 27:
                Game.PlayerM.IncrementStamina(value);
                break;
            case 2: case 3: case 18: case 28:
                Game.PlayerM.IncrementMana(value);
                break;
            case 4: case 30: case 40:
                Game.PlayerM.IncrementStamina(value);
                Game.PlayerM.IncrementMana(value);
                break;
            case 22: case 71:
                // Refills whichever bar is emptier by ratio. Stamina 30/100 = 0.3 against magic
                // 20/40 = 0.5 sends value to stamina; a tie also goes to stamina.
                if (Game.PlayerM.GetStamina() / Game.PlayerM.GetAttribValue(E.Attribs.MaxHP) <= Game.PlayerM.GetMagic() / Game.PlayerM.GetAttribValue(E.Attribs.MaxMana))
                    Game.PlayerM.IncrementStamina(value);
                else
                    Game.PlayerM.IncrementMana(value);
                break;
            case 5:
                // Boost multiplies the current value, so 0.25 gives ×1.25 for the duration.
                Boost(E.Attribs.Damage, duration, 1f + value);
                break;
            case 6:
                Boost(E.Attribs.Defense, duration, 1f + value);
                break;
            case 7:
                Boost(E.Attribs.MoveSpeedMax, duration, 1f + value);
                // AtkRate is scaled down by the same value that raises speed.
                Boost(E.Attribs.AtkRate, duration, 1f - value);
                break;
            case 8:
                Game.AlterAttribForTime(E.Attribs.Defense, duration, Game.PlayerM.GetAttribValue(E.Attribs.Defense) + value / 100f);
                break;
            case 9: case 47:
                Game.AlterAttribForTime(E.Attribs.Luck, duration, Game.PlayerM.GetAttribValue(E.Attribs.Luck) + value);
                break;
            case 10:
                Game.StatusEffectToAllEnemies(E.StatusEffects.Slow);
                break;
            case 11:
                foreach (Enemy enemy in Game.IterateEnemies())
                    if (enemy)
                        Game.TimedEffectPoolDestroy(Game.GetEffect("fxCometCrater", enemy.transform.position, Quaternion.identity), 1f);
                Game.DmgAllEnemies(value, DamageType.Magic);
                break;
            case 12:
                // The integer Random.Range excludes its upper bound: 26, 27 or 28.
                Game.LevelM.SpawnSpecific(Random.Range(26, 29), 1);
                break;
            case 14:
                Game.AlterAttribForTime(E.Attribs.Defense, duration, 1f);
                break;
            case 15:
                // Grows to 1.5× or shrinks to 0.5× with even odds.
                Game.AlterAttribForTime(E.Attribs.PlayerScale, duration, Game.PlayerM.GetAttribValue(E.Attribs.PlayerScale) * (TinyRand.Bool() ? 1.5f : 0.5f));
                break;
            case 16:
                // Counts down from the last index, the order in which removing entries by index
                // leaves the lower indexes still to visit unchanged.
                for (int i = Game.PlayerM.curStatusEffects.Count - 1; i >= 0; i--)
                    Game.StatusEffectM.RemovePlayerEffect(i, false, false);
                break;
            case 19:
                SpellManager.Fire("NinjaStar", pos, SpellManager.TargetPos(pos), 10f, value, DamageType.Physical, (int)duration);
                break;
            case 20: case 23: case 29: case 70:
                // Only id 20 rolls MegaBombChance; the other ids always throw their own bomb.
                string bomb = id == 20 ? (Utils.RollChance(Game.PlayerM.GetAttribValue(E.Attribs.MegaBombChance), 0) ? "MegaBomb" : "Bomb") : id == 23 ? "MegaBomb" : id == 29 ? "HolyBomb" : "OrnamentBomb";
                // Damage is raised by the BombDamage attribute, e.g. 100 at 0.5 gives 150.
                Game.GetGeneric<ObjectLauncher>(bomb, pos, Quaternion.identity).Launch(SpellManager.TargetPos(pos), value * (1f + Game.PlayerM.GetAttribValue(E.Attribs.BombDamage)), bomb == "MegaBomb" ? 3f : 2f);
                break;
            case 21:
                Game.PlayerM.CurPlayer.skillPoints += (int)value;
                Game.UI.hud.EvaluateSkillButton();
                break;
            case 24:
                // Three shots aimed 6 above the player, at x offsets -2, 0 and 2.
                for (int i = -1; i <= 1; i++)
                    SpellManager.Fire("Death", pos, pos + new Vector3(i * 2f, 6f), 6f, value, DamageType.Magic, 99);
                break;
            case 25:
                Game.BattleEffectM.SpawnBattleEffect("SnowBall", pos, new float[] { 7.5f, value });
                break;
            case 26:
                Game.PetM.DoPetAction();
                break;
            case 43:
                // Three pet actions, 0.5 seconds of unpaused time apart.
                StartCoroutine(RepeatCR(3, 0.5f, Game.PetM.DoPetAction));
                break;
            case 31: case 32: case 35: case 36: case 41: case 42:
                Game.SpellM.CastSpell(ScrollSpell(id));
                break;
            case 33:
                Game.SpellM.ResetCooldowns();
                break;
            case 34:
                Game.BattleEffectM.SpawnBattleEffect("ThrowingAxe", pos, def.values);
                break;
            case 37:
                Game.AlterAttribForTime(E.Attribs.PlayerScale, def.values[0], Game.PlayerM.GetAttribValue(E.Attribs.PlayerScale) + def.values[2]);
                Boost(E.Attribs.Damage, def.values[0], 1f + def.values[1] / 100f);
                break;
            case 38:
                // Shot count is duration over interval, truncated: 5 / 1.5 gives 3. The player's
                // position is read at each shot, so the shots follow the player.
                StartCoroutine(RepeatCR((int)(duration / def.values[1]), def.values[1], () =>
                    SpellManager.Fire("Poison", Game.PlayerM.goPlayer.transform.position, SpellManager.TargetPos(Game.PlayerM.goPlayer.transform.position), 8f, def.values[0], DamageType.Poison, 1)));
                break;
            case 39:
                Game.GetGeneric<Starburst>("Starburst", pos, Quaternion.identity).Burst(def.values);
                break;
            case 44:
                string brigade = Utils.RollChance(Game.PlayerM.GetAttribValue(E.Attribs.MegaBombChance), 0) ? "MegaBombBrigade" : "BombBrigade";
                Game.GetGeneric<BombBrigade>(brigade, pos, Quaternion.identity).Launch(def.values, brigade == "MegaBombBrigade" ? 2f : 1f);
                break;
            case 45:
                StartCoroutine(RepeatCR(5, 1f, () =>
                {
                    // Each of the five ticks picks its own target and skips the tick when none is
                    // found.
                    Enemy enemy = Game.GetRandomEnemy(true);
                    if (enemy)
                        Game.BattleEffectM.SpawnBattleEffect("Smash", enemy.transform.position, new float[] { 1.5f, Game.PlayerM.GetAttribValue(E.Attribs.Damage) * 2f });
                }));
                break;
            case 46:
                Game.SpellM.CastSpell(Random.Range(0, Game.SpellM.spellData.Length));
                break;
            case 48:
                for (int i = 0; i < def.values[0]; i++)
                {
                    // Fans the daggers evenly over -45° to 45°; three daggers fly at -45°, 0° and
                    // 45°. Max(1, …) avoids dividing by zero for a single dagger, which goes at
                    // -45°.
                    float angle = (i / Mathf.Max(1f, def.values[0] - 1f) - 0.5f) * 90f;
                    SpellManager.Fire("DaggerFan", pos, pos + Quaternion.Euler(0f, 0f, angle) * Vector3.up, 8f, Random.Range(def.values[1], def.values[2]), DamageType.Physical, 1);
                }
                break;
            case 49: case 58:
                Game.GetGeneric<HerosBowLauncher>(id == 49 ? "HerosBow" : "HerosBowEpic", pos, Quaternion.identity).Launch(def.values);
                break;
            case 50: case 59:
                Game.GetGeneric<SlingShotLauncher>(id == 50 ? "SlingShot" : "SlingShotEpic", pos, Quaternion.identity).Launch(def.values);
                break;
            case 51: case 60:
                Game.GetGeneric<BoomerangLauncher>(id == 51 ? "BoomerangBasic" : "Boomerang", pos, Quaternion.identity).Launch(def.values);
                break;
            case 64: case 65:
                Game.GetGeneric<FlameStaffLauncher>("FlameStaff", pos, Quaternion.identity).Launch(def.values);
                break;
            case 67: case 68:
                Game.GetGeneric<SmiteBeam>("SmiteBeam", pos, Quaternion.identity).Launch(def.values);
                break;
            case 75: case 76:
                Game.GetGeneric<WindProj>(id == 75 ? "WindRod" : "HerosWindRod", pos, Quaternion.identity).Launch(def.values);
                break;
            case 52:
                // Zeroes every entry of the active mode's rules.
                System.Array.Clear(Game.ActiveGameMode.modeRules, 0, Game.ActiveGameMode.modeRules.Length);
                if (Game.DailyDungeon != null)
                    Game.DailyDungeon.RemoveDamageModifier();
                break;
            case 53:
                ShopEffect(E.Attribs.Defense, Game.PlayerM.GetAttribValue(E.Attribs.Defense) + 1f - value);
                break;
            case 54:
                EndShopEffect();
                // Must follow EndShopEffect, which resets the factor to 1. Any later shop effect
                // also calls EndShopEffect and so cancels this factor.
                cooldownFactor = value;
                break;
            case 55:
                ShopEffect(E.Attribs.Luck, Game.PlayerM.GetAttribValue(E.Attribs.Luck) + value);
                break;
            case 56:
                ShopEffect(E.Attribs.Defense, Game.PlayerM.GetAttribValue(E.Attribs.Defense) + value / 100f);
                break;
            case 57:
                ShopEffect(E.Attribs.Damage, Game.PlayerM.GetAttribValue(E.Attribs.Damage) * value);
                break;
            case 61: case 62: case 63: case 69: case 74:
                // A null values array clears the amount entirely; otherwise it drops by values[0],
                // never below 0.
                EnviroEffect.curAmount = def.values == null ? 0f : Mathf.Max(0f, EnviroEffect.curAmount - def.values[0]);
                if (id == 62)
                    Game.PlayerM.IncrementStamina(Game.PlayerM.GetAttribValue(E.Attribs.MaxHP) * 0.25f);
                break;
            case 66: case 72: case 73:
                Game.PlayerM.CurPlayer.xp += (int)def.values[1];
                break;
            default:
                // Unlisted ids only log a warning; a player's use is still counted below.
                Debug.LogWarning("[UseItemManager] " + def.name + " has no effect here");
                break;
        }
        if (playerUse)
        {
            Game.PlayerM.CurPlayer.statsOverall[(int)E.StatsOverall.ItemsUsed]++;
            Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_ITEM_USE, 1f);
            Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_CONSUMABLE_USE, 1f, id, null, false);
            CrusadeManager.UpdateProgress(CrusadeType.Use, 1f);
        }
        // After the count, so the first-use arrow goes.
        Game.UI.hud.UpdateAll();
    }

    /// <summary>
    /// The spell a scroll casts once.
    /// </summary>
    static int ScrollSpell(int id)
    {
        // Ids not listed (42 among the callers) cast spell 5.
        switch (id)
        {
            case 31: return 0;
            case 32: return 3;
            case 35: return 2;
            case 36: return 1;
            case 41: return 4;
            default: return 5;
        }
    }

    static void Boost(E.Attribs attrib, float duration, float factor)
    {
        // Multiplies the attribute's current value, which may already include other boosts.
        Game.AlterAttribForTime(attrib, duration, Game.PlayerM.GetAttribValue(attrib) * factor);
    }

    /// <summary>
    /// An effect that holds until the next shop: the next one (or a new run) puts the old value back.
    /// </summary>
    void ShopEffect(E.Attribs attrib, float value)
    {
        // Only one shop attribute is held at a time. The old value is read after EndShopEffect has
        // written back the earlier one. The caller's new value, however, was computed before that
        // restore.
        EndShopEffect();
        shopAttrib = attrib;
        shopAttribOld = Game.PlayerM.GetAttribValue(attrib);
        // Written straight into finalAttribValues with no timer, so it lasts until EndShopEffect.
        Game.PlayerM.finalAttribValues[attrib] = value;
    }

    void EndShopEffect()
    {
        if (shopAttrib != E.Attribs.None)
            Game.PlayerM.finalAttribValues[shopAttrib] = shopAttribOld;
        shopAttrib = E.Attribs.None;
        // Ending a shop effect also always drops the Quicksilver factor.
        cooldownFactor = 1f;
    }

    /// <summary>
    /// Runs action immediately, then waits delay seconds counted only while unpaused, and also
    /// waits after the last call. A times of 0 does nothing.
    /// </summary>
    static IEnumerator RepeatCR(int times, float delay, System.Action action)
    {
        for (int i = 0; i < times; i++)
        {
            action();
            yield return new CustomWait(delay, () => { return !Game.Clock.isPaused; });
        }
    }
}
