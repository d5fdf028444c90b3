using UnityEngine;
using System;

/// <summary>
/// An enemy, prop or pickup of a level (BattleObjectDef), pooled by Game. It comes down the path
/// with the world and, if it moves, on its own feet; at the hero it blocks the way and, in its
/// turn, attacks on its attack rate (a pickup is taken at once). A boss with states (BossWraith) moves by them.
/// </summary>
public class BattleObject : MonoBehaviour
{
    // Distance above the hero at which an enemy stops to fight him.
    const float kContactDistance = 1f;
    // The attack symbol shows this long before a hit lands, the time the hero has to block.
    const float kAttackWarning = 0.5f;

    [NonSerialized]
    public Enemy enemy;
    public BattleObjectDef definition;
    public int level;
    public float invincTimer;
    public bool ignoreLootDrop;
    public BossController bossController;

    // Called with the definition's id when the object dies.
    public event Action<int> OnDeathEvent;

    public float damage;
    public float moveSpeed;
    bool atPlayer;
    bool dead;
    // Of the enemies at the hero, one fights him at a time; the others wait their turn.
    static BattleObject engaged;
    float attackTimer;
    CmpAttackSymbol attackSymbol;

    // Stats grow a tenth of the level-1 values per level above 1.
    public float LevelScale { get { return 1f + (level - 1) * 0.1f; } }

    public bool IsItem { get { return definition.type == E.SpawnTypes.Item; } }

    public void Init(BattleObjectDef def, int _level)
    {
        definition = def;
        level = Mathf.Max(1, _level);
        enemy = GetComponent<Enemy>();
        OnDeathEvent = null;
        ignoreLootDrop = false;
        invincTimer = 0;
        atPlayer = false;
        dead = false;
        attackTimer = 0;
        bossController = null;

        float hp = def.hp * LevelScale;
        damage = def.damage * LevelScale;
        moveSpeed = def.moveSpeed;
        if (Game.GetRule(ModeRules.ToughEnemies))
            hp *= 2;
        if (Game.GetRule(ModeRules.FastEnemies))
            moveSpeed *= 1.5f;
        if (Game.GetRule(ModeRules.SlowEnemies))
            moveSpeed *= 0.5f;
        enemy.Init(this, hp);

        BossWraith wraith = GetComponent<BossWraith>();
        if (wraith)
            wraith.Init(this);
        BossStoneDragon dragon = GetComponent<BossStoneDragon>();
        if (dragon)
            dragon.Init(this);

        if (def.IsBoss() && Game.UI.curPanel == UIManager.Panels.HUD)
            Game.UI.hud.EvaluateBossHPToggle(true);
    }

    public void Tick(bool playerDown)
    {
        float dt = Game.Clock.deltaTime;
        invincTimer -= dt;
        enemy.Tick(dt);
        if (dead)
            return;

        if (Game.PlayerM.useRelativeSpeed)
            transform.position += Vector3.down * Game.PlayerM.RelativeSpeed * dt;

        if (transform.position.y <= Game.dummyDeath.position.y)
        {
            Despawn();
            return;
        }

        if (bossController != null)
        {
            // A boss that moves by its states holds the hero from the moment it is on screen.
            if (!atPlayer && transform.position.y < Game.maxY)
                ReachPlayer();
            bossController.Update();
            return;
        }

        Vector3 playerPos = Game.PlayerM.PlayerStartPos;
        if (!atPlayer)
        {
            if (!definition.IsStationary() && !playerDown)
            {
                Vector3 contact = playerPos + Vector3.up * kContactDistance;
                transform.position = Vector3.MoveTowards(transform.position, contact, moveSpeed * enemy.SpeedFactor * dt);
            }

            if (transform.position.y - playerPos.y <= kContactDistance && Game.PlayerM.isAlive)
                ReachPlayer();
            return;
        }

        if (playerDown || damage <= 0)
            return;
        if (engaged == null || !engaged.atPlayer)
            engaged = this;
        if (engaged != this)
            return;

        attackTimer += dt * enemy.SpeedFactor;
        float attackRate = Mathf.Max(definition.attackRate, kAttackWarning);
        if (attackTimer >= attackRate - kAttackWarning)
            ShowAttackSymbol(true);
        if (attackTimer >= attackRate)
        {
            attackTimer = 0;
            ShowAttackSymbol(false);
            AttackPlayer();
        }
    }

    void ReachPlayer()
    {
        if (IsItem)
        {
            DeathEffect(DamageType.TrueDamage, false, false);
            return;
        }
        atPlayer = true;
        attackTimer = 0;
        Game.LevelM.enemiesAtPlayer++;
    }

    public void AttackPlayer()
    {
        Game.PlayerM.DamagePlayer(damage, this);
    }

    /// <summary>
    /// Pushed back up the path, the enemy lets go of the hero until it comes back.
    /// </summary>
    public void PushBack(float force)
    {
        if (definition.IsStationary() || definition.IsBoss())
            return;
        LeavePlayer();
        transform.position += Vector3.up * force * (1 + Game.PlayerM.GetAttribValue(E.Attribs.KnockbackForceHack));
    }

    void LeavePlayer()
    {
        if (atPlayer)
        {
            atPlayer = false;
            Game.LevelM.enemiesAtPlayer--;
        }
        ShowAttackSymbol(false);
    }

    void ShowAttackSymbol(bool show)
    {
        if (show && attackSymbol == null)
        {
            attackSymbol = UIManager.GetEnemyAtkSymbol();
            attackSymbol.Follow(transform);
        }
        else if (!show && attackSymbol != null)
        {
            UIManager.PoolEnemyAtkSymbol(attackSymbol);
            attackSymbol = null;
        }
    }

    public void PoolAttackSymbol()
    {
        ShowAttackSymbol(false);
    }

    /// <summary>
    /// Leaves the screen below the hero: back to the pool without a reward.
    /// </summary>
    void Despawn()
    {
        LeavePlayer();
        enemy.PoolUIElements();
        if (definition.IsBoss())
            Game.LevelM.BossGone(this);
        Game.PoolEnemy(this);
    }

    /// <summary>
    /// Dies: unless noReward, the kill counts and the gold, score and loot come; instant skips
    /// the effects.
    /// </summary>
    public void DeathEffect(DamageType damageType, bool noReward, bool instant)
    {
        if (dead)
            return;
        dead = true;
        LeavePlayer();

        if (!noReward)
            Reward();

        DungeonPrizeChest chest = GetComponent<DungeonPrizeChest>();
        if (chest)
            chest.Open();

        if (OnDeathEvent != null)
            OnDeathEvent(definition.GetID());

        enemy.PoolUIElements();
        if (definition.IsBoss())
            Game.LevelM.BossGone(this);
        Game.PoolEnemy(this);

        if (!instant)
        {
            FXManager.SpawnAnimatedSprite(transform.position, E.AnimatedSpriteType.Burst);
            if (!IsItem)
                FXManager.SpawnSplat(transform.position, UnityEngine.Random.Range(0, 8), Color.red);
        }
    }

    void Reward()
    {
        GameModeDef mode = Game.ActiveGameMode;
        PlayerManager player = Game.PlayerM;

        if (!IsItem)
        {
            player.enemyKills++;
            player.AddScore(level);
            bool hero = mode.gameType == E.GameModes.Hero;
            Game.AchievementM.UpdateProgress(hero ? Sloot.ACHIEVEMENT_TYPE_HERO_MONSTER_KILL : Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 1f, definition.GetID());
            CrusadeManager.UpdateProgress(definition.IsBoss() ? CrusadeType.KillBoss : CrusadeType.Kill, 1);
        }

        player.CurPlayer.xp += Mathf.RoundToInt(definition.xp * LevelScale * mode.xpMultiple * (1 + player.GetAttribValue(E.Attribs.PlayerXPRate)));

        int goldAmount = Mathf.RoundToInt(definition.gold * LevelScale * mode.goldMultiple);
        if (goldAmount > 0 && mode.enemiesDropGold && !Game.GetRule(ModeRules.NoGoldEnemyDrops))
        {
            CollectItem coin = Game.GetGeneric<CollectItem>("CollectItem", transform.position, Quaternion.identity);
            coin.Init(E.CollectItemTypes.Gold, goldAmount);
        }

        // The epic value is the Epic coins a kill pays on average: its whole coins, and one more at a
        // chance equal to its fraction (a monster's 0.05 to 0.2, the first bosses' 0.5).
        if (mode.currency == GameProgress.CurrencyTypes.Epic)
        {
            int epicAmount = (int)definition.epic + (UnityEngine.Random.value < definition.epic % 1f ? 1 : 0);
            if (epicAmount > 0)
            {
                CollectItem coin = Game.GetGeneric<CollectItem>("CollectItem", transform.position, Quaternion.identity);
                coin.Init(E.CollectItemTypes.Epic, Game.KeyItemM.Owned(10) ? epicAmount * 2 : epicAmount);
            }
        }

        if (!ignoreLootDrop)
            Game.HandleLootDrop(definition, transform);
    }
}
