using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spells: the catalogue, owning and equipping them (PlayerDef.ownedSpells, curSpells), and
/// casting them in a run for mana, each followed by its cooldown. A spell's prefab names what it
/// casts (a projectile, a strike, a battle effect or a buff); values are that effect's numbers.
/// </summary>
public class SpellManager : MonoBehaviour
{
    public SpellDef[] spellData;

    float[] cooldowns;
    List<Coroutine> casting = new List<Coroutine>();

    public void Init()
    {
        spellData = new SpellDef[]
        {
            Def(0, 10, 2, "MagicMissile", 1, 40),
            Def(1, 15, 3, "Fireball", 80),
            Def(2, 20, 10, "Recover", 50),
            Def(3, 20, 15, "Barrier", 0.5f, 5),
            Def(4, 25, 5, "LightningStrike", 1, 150),
            Def(5, 25, 20, "Enchant", 0.5f, 10),
            Def(6, 15, 3, "IceProjectile", 70),
            Def(7, 20, 4, "FlakeProjectile", 5, 30),
            Def(8, 30, 6, "Iceblast", 150),
            Def(9, 35, 12, "Tornado", 40, 6, 1.5f, 5, 10),
            Def(10, 30, 8, "Smash", 2, 200),
            Def(11, 40, 10, "Starburst", 8, 50, 100),
            Def(12, 20, 2, "MagicMissile", 3, 60),
            Def(13, 30, 3, "Fireball", 200),
            Def(14, 35, 10, "Recover", 150),
            Def(15, 45, 5, "LightningStrike", 3, 250),
            Def(16, 60, 12, "Tornado", 80, 8, 2, 8, 20)
        };
        cooldowns = new float[spellData.Length];
    }

    static SpellDef Def(int id, float mana, float cooldown, string prefab, params float[] values)
    {
        return new SpellDef { id = id, manaCost = mana, cooldown = cooldown, prefab = prefab, values = values };
    }

    void Update()
    {
        if (Game.Clock.isPaused)
            return;
        for (int i = 0; i < cooldowns.Length; i++)
            cooldowns[i] = Mathf.Max(0f, cooldowns[i] - Game.Clock.deltaTime);
    }

    public SpellDef GetSpellById(int id)
    {
        return id >= 0 && id < spellData.Length ? spellData[id] : null;
    }

    public int GetEquippedSpellCount()
    {
        int count = 0;
        foreach (int id in Game.PlayerM.CurPlayer.curSpells)
            if (GetSpellById(id) != null)
                count++;
        return count;
    }

    /// <summary>
    /// The player owns the spell from now on and it goes into the first empty spell slot.
    /// </summary>
    public void AcquiredSpell(SpellDef def, bool purchased)
    {
        PlayerDef player = Game.PlayerM.CurPlayer;
        if (def == null || player.ownedSpells[def.id] > 0)
            return;
        player.ownedSpells[def.id] = 1;
        int free = System.Array.IndexOf(player.curSpells, -1);
        if (free != -1)
            player.curSpells[free] = def.id;
        SaveDataManager.SavePlayerData();
    }

    public float GetCooldownPercent(int id)
    {
        SpellDef def = GetSpellById(id);
        return def == null || def.cooldown <= 0f ? 0f : Mathf.Clamp01(cooldowns[id] / def.cooldown);
    }

    public bool CanCast(int id)
    {
        SpellDef def = GetSpellById(id);
        return def != null && cooldowns[id] <= 0f && Game.PlayerM.isAlive && Game.PlayerM.GetMagic() >= def.manaCost;
    }

    /// <summary>
    /// Casts the spell for its mana when its cooldown has run out and the mode allows spells;
    /// without the mana nothing is cast. A free cast (and the FreeCast chance) costs no mana; CopySpellChance casts it twice.
    /// atRunStart only readies the spell for a new run.
    /// </summary>
    public bool UseSpell(int id, bool atRunStart = false, int slot = -1, bool free = false)
    {
        SpellDef def = GetSpellById(id);
        if (def == null)
            return false;
        if (atRunStart)
        {
            cooldowns[id] = 0f;
            return false;
        }
        if (cooldowns[id] > 0f || !Game.PlayerM.isAlive || Game.GetRule(ModeRules.NoUseSpells))
            return false;
        if (!free && !Utils.RollChance(Game.PlayerM.GetAttribValue(E.Attribs.FreeCast), 0))
        {
            if (Game.PlayerM.GetMagic() < def.manaCost)
                return false;
            Game.PlayerM.IncrementMana(-def.manaCost);
        }
        cooldowns[id] = def.cooldown;
        CastSpell(id);
        if (Utils.RollChance(Game.PlayerM.GetAttribValue(E.Attribs.CopySpellChance), 0))
            CastSpell(id);
        Game.PlayerM.CurPlayer.statsOverall[(int)E.StatsOverall.SpellsUsed]++;
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_SPELL_USE, 1f);
        CrusadeManager.UpdateProgress(CrusadeType.Cast, 1f);
        Game.UI.hud.UpdateMagic();
        return true;
    }

    public void ResetCooldowns()
    {
        for (int i = 0; i < cooldowns.Length; i++)
            cooldowns[i] = 0f;
    }

    /// <summary>
    /// The spell's effect, without mana or cooldown (scrolls cast this way).
    /// </summary>
    public void CastSpell(int id)
    {
        SpellDef def = GetSpellById(id);
        float[] v = def.values;
        Vector3 pos = Game.PlayerM.goPlayer.transform.position;
        switch (def.prefab)
        {
            case "MagicMissile":
                casting.Add(StartCoroutine(VolleyCR(def.prefab, (int)(v[0] + Game.PlayerM.GetAttribValue(E.Attribs.MissileCount)), v[1], DamageType.Magic)));
                break;
            case "Fireball":
                Fire(def.prefab, pos, TargetPos(pos), 7f, v[0] * (1f + Game.PlayerM.GetAttribValue(E.Attribs.FireDamage)), DamageType.Burn, 1);
                break;
            case "IceProjectile":
            case "Iceblast":
                Fire(def.prefab, pos, TargetPos(pos), 7f, v[0] * (1f + Game.PlayerM.GetAttribValue(E.Attribs.IceDamage)), DamageType.Frost, def.prefab == "Iceblast" ? 99 : 1);
                break;
            case "FlakeProjectile":
                for (int i = 0; i < v[0]; i++)
                    Fire(def.prefab, pos, pos + Quaternion.Euler(0f, 0f, (i / Mathf.Max(1f, v[0] - 1f) - 0.5f) * 60f) * Vector3.up, 7f, v[1], DamageType.Frost, 1);
                break;
            case "LightningStrike":
                casting.Add(StartCoroutine(StrikesCR((int)v[0], v[1])));
                break;
            case "Recover":
                Game.PlayerM.IncrementStamina(v[0]);
                for (int i = Game.PlayerM.curStatusEffects.Count - 1; i >= 0; i--)
                    Game.StatusEffectM.RemovePlayerEffect(i, false, false);
                break;
            case "Barrier":
                Game.AlterAttribForTime(E.Attribs.Defense, v[1], Game.PlayerM.GetAttribValue(E.Attribs.Defense) + v[0]);
                break;
            case "Enchant":
                Game.AlterAttribForTime(E.Attribs.Damage, v[1], Game.PlayerM.GetAttribValue(E.Attribs.Damage) * (1f + v[0]));
                break;
            case "Tornado":
                Game.BattleEffectM.SpawnBattleEffect("Tornado", pos + Vector3.up * 2f, v);
                break;
            case "Smash":
                Game.BattleEffectM.SpawnBattleEffect("Smash", TargetPos(pos), v);
                break;
            case "Starburst":
                Game.GetGeneric<Starburst>("Starburst", pos, Quaternion.identity).Burst(v);
                break;
        }
    }

    /// <summary>
    /// Stops the spells still being cast (volleys, strikes) when a run ends.
    /// </summary>
    public void DestroyAllSpells()
    {
        foreach (Coroutine routine in casting)
            StopCoroutine(routine);
        casting.Clear();
        ResetCooldowns();
    }

    IEnumerator VolleyCR(string projName, int count, float damage, DamageType type)
    {
        for (int i = 0; i < count; i++)
        {
            Vector3 pos = Game.PlayerM.goPlayer.transform.position;
            Fire(projName, pos, TargetPos(pos), 8f, damage, type, 1);
            yield return new CustomWait(0.1f, () => { return !Game.Clock.isPaused; });
        }
    }

    IEnumerator StrikesCR(int count, float damage)
    {
        for (int i = 0; i < count; i++)
        {
            Enemy enemy = Game.GetRandomEnemy(true);
            if (enemy)
                Game.GetGeneric<LightningStrike>("LightningStrike", enemy.transform.position, Quaternion.identity).Strike(enemy, damage);
            yield return new CustomWait(0.2f, () => { return !Game.Clock.isPaused; });
        }
    }

    /// <summary>
    /// Where a shot from pos aims: a random enemy, or straight ahead when there is none.
    /// </summary>
    public static Vector3 TargetPos(Vector3 pos)
    {
        Enemy enemy = Game.GetRandomEnemy(true);
        return enemy ? enemy.transform.position : pos + Vector3.up * 6f;
    }

    /// <summary>
    /// A pooled projectile from pos toward target that hits enemies; null when none is registered
    /// under that name.
    /// </summary>
    public static Projectile Fire(string projName, Vector3 pos, Vector3 target, float speed, float damage, DamageType type, int pierce)
    {
        Projectile projectile = Game.GetProjectile(projName, pos, Quaternion.identity);
        if (projectile == null)
            return null;
        projectile.SetValues(speed, damage, type, null, null, false, pierce, "Enemy", 5);
        projectile.transform.rotation = Quaternion.Euler(0f, 0f, Quaternion.FromToRotation(Vector3.up, target - pos).eulerAngles.z);
        return projectile;
    }
}
