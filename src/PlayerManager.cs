using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The current player slot and the hero of a run: its attributes, stamina and mana, the run's
/// distance, kills and currency, and the player's wallet. A component on the Game object.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    // Metres per world unit the world scrolls by (Game.ModifyDistance divides by it).
    public float distanceFactor = 1f;
    // The hero stands this far above the bottom of the screen; the world scrolls past it.
    const float kPlayerHeight = 2.5f;

    public int CurPlayerIndex;
    public PlayerDef CurPlayer { get { return SaveDataManager.SaveData.Players[CurPlayerIndex]; } }

    public GameObject goPlayer;
    public PlayerController Controller;

    public bool isAlive;
    public bool isDying;
    public bool isInvisible;

    public Dictionary<E.Attribs, float> finalAttribValues = new Dictionary<E.Attribs, float>();
    public bool usingFinalAttribValues;
    public List<StatusEffectDef> curStatusEffects = new List<StatusEffectDef>();

    float stamina;
    float mana;
    float stunTime;

    // The run's earnings; GiveCurrency pays them into the wallet at game over.
    public int gold;
    public int currencyEpicCoins;
    public int currencyEpicCoinsGranted;
    public int enemyKills;
    public int score;
    public float dashTime;
    public int deathAdCounts;
    public bool quitLast;
    public bool didNewBestEffect;

    public SafeFloat distance;
    public float[] runStats = new float[Enum.GetValues(typeof(E.StatsRun)).Length];

    public bool useRelativeSpeed;
    public float relativeSpeed;

    public bool atDailyDungeonHub;
    public int specialItemId = -1;
    public int specialItemParameter;
    public bool justSawTutorialDontResetLevelPos;

    /// <summary>
    /// The speed the world scrolls past the hero: nothing while he fights, is stopped, frozen,
    /// stunned or dying.
    /// </summary>
    public float RelativeSpeed
    {
        get
        {
            if (isDying || stunTime > 0 || Game.LevelM.enemiesAtPlayer > 0 || (Controller != null && (Controller.IsStopped || Controller.IsFrozen)))
                return 0;
            return relativeSpeed;
        }
    }

    public Vector3 PlayerStartPos { get { return new Vector3(0, Game.minY + kPlayerHeight, 0); } }

    /// <summary>
    /// Resets the run: distance, earnings, stamina and mana to the full values.
    /// </summary>
    public void Init()
    {
        distance = new SafeFloat(0);
        runStats = new float[runStats.Length];
        gold = 0;
        currencyEpicCoins = 0;
        currencyEpicCoinsGranted = 0;
        enemyKills = 0;
        score = 0;
        dashTime = 0;
        deathAdCounts = 0;
        quitLast = false;
        didNewBestEffect = false;
        stunTime = 0;
        isDying = false;
        isInvisible = false;
        curStatusEffects.Clear();
        finalAttribValues.Clear();

        stamina = GetAttribValue(E.Attribs.MaxHP);
        mana = GetAttribValue(E.Attribs.MaxMana);
        relativeSpeed = GetAttribValue(E.Attribs.MoveSpeedMax);
        useRelativeSpeed = true;
    }

    /// <summary>
    /// Places the hero at the start, with the equipped pet. On the first Endless run the tutorial
    /// opens instead of the HUD.
    /// </summary>
    public void SpawnPlayer()
    {
        if (goPlayer == null)
        {
            goPlayer = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Player"));
            goPlayer.name = "Player";
            Controller = goPlayer.GetComponent<PlayerController>();
        }

        goPlayer.SetActive(true);
        goPlayer.transform.position = PlayerStartPos;
        Controller.Init();
        isAlive = true;
        Game.PetM.SpawnPet();

        if (Game.ActiveGameMode.gameType == E.GameModes.Endless && !CurPlayer.sawTutorial)
            Game.UI.ShowPanel(UIManager.Panels.Instructions);
        else if (Game.UI.curPanel == UIManager.Panels.HUD)
            Game.UI.hud.UpdateAll();
    }

    public void Tick()
    {
        float dt = Game.Clock.deltaTime;
        dashTime += dt;
        stunTime -= dt;
        TickStatusEffects(dt);

        if (useRelativeSpeed && RelativeSpeed > 0)
            Game.ModifyDistance(RelativeSpeed * dt);
    }

    void TickStatusEffects(float dt)
    {
        for (int i = curStatusEffects.Count - 1; i >= 0; i--)
        {
            curStatusEffects[i].duration -= dt;
            if (curStatusEffects[i].duration <= 0)
                Game.StatusEffectM.RemovePlayerEffect(i, true, false);
        }
    }

    // ---------------------------------------------------------------- attributes

    /// <summary>
    /// The attribute's value: the player's own value, skills, perks, legend bonuses, runes and the
    /// pet, plus gear (includeEquipment) and status effects (includeTransient). During a run the
    /// values taken at its start (finalAttribValues) stand in for all but the status effects.
    /// </summary>
    public float GetAttribValue(E.Attribs attrib, bool includeTransient = true, bool includeEquipment = true)
    {
        float value;
        if (usingFinalAttribValues && finalAttribValues.ContainsKey(attrib))
            value = finalAttribValues[attrib];
        else
            value = GetOwnAttribValue(attrib, includeEquipment);

        if (includeTransient)
        {
            for (int i = 0; i < curStatusEffects.Count; i++)
                value += EffectValue(curStatusEffects[i], attrib);
        }

        float[] clamp = Game.Data.attributes.attributeData[(int)attrib].valueClamp;
        if (clamp != null)
            value = Mathf.Clamp(value, clamp[0], clamp[1]);
        return value;
    }

    float GetOwnAttribValue(E.Attribs attrib, bool includeEquipment)
    {
        PlayerDef player = CurPlayer;
        float value = player.staticAttribs[(int)attrib];

        for (int i = 0; i < player.ownedSkills.Count; i++)
        {
            SkillDef skill = player.ownedSkills[i] > 0 ? Game.SkillM.GetSkillById(i) : null;
            if (skill != null && skill.attrib == attrib)
            {
                for (int p = 0; p < player.ownedSkills[i] && p < skill.values.Length; p++)
                    value += skill.values[p];
            }
        }

        PerkDef[] perks = Game.Data.perkData.data;
        for (int i = 0; i < perks.Length && i < player.LegendInfo.perkLevels.Count; i++)
        {
            if (perks[i] == null)
                continue;
            for (int row = 0; row < perks[i].attribs.Length; row++)
            {
                if (perks[i].attribs[row] == attrib)
                    value += perks[i].values[row, player.LegendInfo.perkLevels[i]];
            }
        }

        if (LegendBonusData.BonusDefs != null)
        {
            for (int i = 0; i < player.LegendInfo.legendLevel && i < LegendBonusData.BonusDefs.Length; i++)
            {
                LegendBonusDef bonus = LegendBonusData.BonusDefs[i];
                for (int j = 0; j < bonus.attribs.Length; j++)
                {
                    if (bonus.attribs[j] == attrib)
                        value += bonus.values[j];
                }
            }
        }

        for (int i = 0; i < player.runesEquipped.Count; i++)
        {
            RuneDef rune = player.runesEquipped[i];
            if (rune == null)
                continue;
            for (int j = 0; j < rune.attribsApplied.Count; j++)
            {
                if (rune.attribsApplied[j] == attrib)
                    value += rune.attribValues[j] * rune.stackAmount;
            }
        }

        value += Game.PetM.GetPetAttribValue(attrib, true);

        if (includeEquipment)
        {
            for (int i = 0; i < player.curGear.Length; i++)
            {
                if (player.curGear[i] != null)
                    value += GearAttribValue(player.curGear[i], attrib);
            }
        }
        return value;
    }

    static float EffectValue(StatusEffectDef effect, E.Attribs attrib)
    {
        float value = 0;
        for (int i = 0; i < effect.attribs.Length; i++)
        {
            if (effect.attribs[i] == attrib)
                value += effect.values[i];
        }
        return value;
    }

    static float GearAttribValue(GearDef gear, E.Attribs attrib)
    {
        if (gear.legendaryLevelCount > 0)
            return GearManager.GetLegendaryGearAttribValue(attrib, gear);

        GearAttrib value;
        return gear.attribsD.TryGetValue(attrib, out value) ? (float)value : 0;
    }

    /// <summary>
    /// What the gear gives of attrib; compareToWorn subtracts what the gear worn in its slot gives.
    /// </summary>
    public float GetAttribDiff(E.Attribs attrib, GearDef gear, bool compareToWorn)
    {
        float value = GearAttribValue(gear, attrib);
        GearDef worn = CurPlayer.curGear[(int)gear.gearType];
        if (compareToWorn && worn != null)
            value -= GearAttribValue(worn, attrib);
        return value;
    }

    public int GetLegendaryGearLevel(int gearId)
    {
        return CurPlayer.legendaryGearLevels[gearId];
    }

    /// <summary>
    /// Takes every attribute's value once the run's items and spells are applied.
    /// </summary>
    public void SetAllFinalAttribValues()
    {
        finalAttribValues.Clear();
        foreach (E.Attribs attrib in Enum.GetValues(typeof(E.Attribs)))
            finalAttribValues[attrib] = GetOwnAttribValue(attrib, true);
    }

    public bool GetSettingsValue(E.MoreOptions option)
    {
        return CurPlayer.optionToggles[(int)option];
    }

    // ---------------------------------------------------------------- stamina and mana

    public float GetStamina()
    {
        return stamina;
    }

    public float GetStaminaPercent()
    {
        return stamina / GetAttribValue(E.Attribs.MaxHP, true, false);
    }

    public float GetMagic()
    {
        return mana;
    }

    public void IncrementStamina(float amount)
    {
        stamina = Mathf.Min(stamina + amount, GetAttribValue(E.Attribs.MaxHP, true, false));
        Game.UI.hud.UpdateStamina();
        Game.UI.hud.PopHeart(amount > 0);

        if (stamina <= 0 && isAlive && !isDying)
            StartCoroutine(DieCR());
    }

    public void IncrementMana(float amount)
    {
        mana = Mathf.Clamp(mana + amount, 0, GetAttribValue(E.Attribs.MaxMana, true, false));
        Game.UI.hud.UpdateMagic();
        Game.UI.hud.PopMana(amount > 0 ? 0.25f : -0.25f);
    }

    /// <summary>
    /// An enemy's hit: a block turns it away, otherwise defense takes its share.
    /// </summary>
    public void DamagePlayer(float damage, BattleObject attacker)
    {
        if (!isAlive || isDying)
            return;

        if (Controller.IsBlocking)
        {
            Controller.Blocked(attacker);
            return;
        }

        damage -= damage * GetAttribValue(E.Attribs.Defense);
        Game.SoundM.Play2DSound(E.SoundList.PlayerDamage, 1, 1);
        Game.UI.hud.ScreenFlash(0.1f);
        IncrementStamina(-Mathf.Max(0, damage));
    }

    public void StunPlayer(float time)
    {
        stunTime = Mathf.Max(stunTime, time);
    }

    public bool IsStunned { get { return stunTime > 0; } }

    /// <summary>
    /// The hero falls; the run stops after the next tap.
    /// </summary>
    IEnumerator DieCR()
    {
        isDying = true;
        deathAdCounts = 1;
        yield return new WaitForSeconds(1f);
        while (!Input.GetMouseButtonDown(0))
            yield return null;
        Game.StopGame(false, 0);
    }

    // ---------------------------------------------------------------- distance

    public int GetDistance()
    {
        return (int)distance.Get();
    }

    /// <summary>
    /// Challenges and minigames count points, not metres.
    /// </summary>
    public int GetScore()
    {
        return score;
    }

    public void AddScore(int amount)
    {
        score += amount;
        if (Game.UI.curPanel == UIManager.Panels.HUD)
            Game.UI.hud.UpdateScore();
    }

    // ---------------------------------------------------------------- currency

    /// <summary>
    /// Gold picked up in the run.
    /// </summary>
    public void ModifyGold(int amount)
    {
        gold += amount;
    }

    public void UpdateCurrencies()
    {
        Game.UI.hud.UpdateGold();
        Game.UI.hud.PopGold();
    }

    /// <summary>
    /// Pays the run's gold into the wallet.
    /// </summary>
    public void GiveCurrency()
    {
        IncreaseCurrency(E.Currency.Gold, gold);
    }

    public void IncreaseCurrency(E.Currency currency, int amount)
    {
        PlayerDef player = CurPlayer;
        switch (currency)
        {
            case E.Currency.Gold:
                player.CurrencyGold += amount;
                break;
            case E.Currency.Epic:
                player.CurrencyEpicCoins += amount;
                break;
            case E.Currency.Tickets:
                player.currencyChallengeTickets += amount;
                break;
            case E.Currency.Orbs:
                player.PetInfo.PetOrbs += amount;
                break;
            case E.Currency.Perks:
                player.LegendInfo.perkPoints += amount;
                break;
            case E.Currency.XP:
                player.xp += amount;
                break;
        }
        Game.CheckKeyItems();
        Game.UI.UpdatePlayerHeader();
    }

    public void DecreaseCurrency(E.Currency currency, int amount)
    {
        IncreaseCurrency(currency, -amount);
    }

    public bool HasCurrency(E.Currency currency, int amount)
    {
        PlayerDef player = CurPlayer;
        switch (currency)
        {
            case E.Currency.Gold:
                return player.CurrencyGold >= amount;
            case E.Currency.Epic:
                return player.CurrencyEpicCoins >= amount;
            case E.Currency.Tickets:
                return player.currencyChallengeTickets >= amount;
            case E.Currency.Orbs:
                return player.PetInfo.PetOrbs >= amount;
            case E.Currency.Perks:
                return player.LegendInfo.perkPoints >= amount;
            default:
                return player.xp >= amount;
        }
    }

    /// <summary>
    /// costType as the shop items give it: 0 gold, 1 epic coins.
    /// </summary>
    public bool GetHasEnoughCurrency(int cost, int costType)
    {
        return HasCurrency(costType == 1 ? E.Currency.Epic : E.Currency.Gold, cost);
    }
}
