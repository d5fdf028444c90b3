using UnityEngine;

/// <summary>
/// The hero's actions from taps: the right half of the screen attacks (held, it releases a
/// magical charge), the left half blocks; a tap also breaks a freeze. The actions are the ones the
/// tutorial counts (Instructions.DidInteraction: 0 attack, 1 block, 2 charge).
/// </summary>
public class PlayerController : MonoBehaviour
{
    const float kAttackShowTime = 0.15f;
    const float kBlockTime = 0.5f;
    const float kCheerTime = 1f;
    const float kBlockKnockback = 1f;
    const float kChargeZoneTime = 2f;

    // Set by events that halt the hero in place (Game's enviro events).
    public bool IsStopped;
    // Shown by ClickBreakable for a moment after each attack.
    public bool isAttacking;

    bool isFrozen;
    float attackCooldown;
    float attackShowTime;
    float blockTime;
    float cheerTime;
    float holdTime = -1;
    string spriteShown;
    SpriteRenderer spriteRenderer;
    Collider2D bodyCollider;

    /// <summary>
    /// A frozen hero stands until a tap dashes him free; the HUD shows the tap-dash prompt.
    /// </summary>
    public bool IsFrozen
    {
        get { return isFrozen; }
        set
        {
            isFrozen = value;
            Game.UI.hud.SetFrozenEffect(value);
        }
    }

    public bool IsBlocking { get { return blockTime > 0; } }

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        bodyCollider = GetComponent<Collider2D>();
    }

    public void Init()
    {
        IsStopped = false;
        isFrozen = false;
        isAttacking = false;
        attackCooldown = 0;
        attackShowTime = 0;
        blockTime = 0;
        cheerTime = 0;
        holdTime = -1;
        SetSprite("run_0");
    }

    public void Tick()
    {
        float dt = Game.Clock.deltaTime;
        attackCooldown -= dt;
        attackShowTime -= dt;
        blockTime -= dt;
        cheerTime -= dt;
        isAttacking = attackShowTime > 0;

        if (Input.GetMouseButtonDown(0))
        {
            if (IsFrozen)
                IsFrozen = false;
            else if (Input.mousePosition.x >= Screen.width / 2f)
            {
                Attack();
                holdTime = 0;
            }
            else
                Block();
        }
        else if (holdTime >= 0)
        {
            if (Input.GetMouseButton(0))
                holdTime += dt;
            else
            {
                if (holdTime >= Game.PlayerM.GetAttribValue(E.Attribs.ChargeTime))
                    Charge();
                holdTime = -1;
            }
        }

        if (cheerTime <= 0 && attackShowTime <= 0 && blockTime <= 0)
            SetSprite("run_0");
    }

    bool CanAct { get { return !Game.PlayerM.IsStunned && !Game.PlayerM.isDying; } }

    /// <summary>
    /// Strikes the nearest enemy ahead within range, once per attack rate.
    /// </summary>
    public void Attack()
    {
        if (!CanAct || attackCooldown > 0)
            return;

        attackCooldown = Game.PlayerM.GetAttribValue(E.Attribs.AtkRate);
        attackShowTime = kAttackShowTime;
        isAttacking = true;
        SetSprite("attack_0");
        Interaction(0);

        BattleObject target = NearestEnemy(Game.PlayerM.GetAttribValue(E.Attribs.Range));
        if (target != null)
            HitEnemy(target.enemy, 1f);
    }

    public void Block()
    {
        if (!CanAct || Game.GetRule(ModeRules.NoBlock))
            return;

        blockTime = kBlockTime;
        SetSprite("block_0");
        Interaction(1);
    }

    /// <summary>
    /// The released charge hits every enemy within the charge's reach for double damage; with the
    /// ChargeAOE bonus it leaves a zone that keeps hurting them.
    /// </summary>
    public void Charge()
    {
        if (!CanAct)
            return;

        float reach = Game.PlayerM.GetAttribValue(E.Attribs.Range) * (1 + Game.PlayerM.GetAttribValue(E.Attribs.ChargeSize));
        Game.GetEffect("fxDustCircle", transform.position, Quaternion.identity);
        Interaction(2);

        foreach (BattleObject enemy in Game.GetAllActiveEnemies(true, true))
        {
            if (InReach(enemy, reach))
                HitEnemy(enemy.enemy, 2f);
        }

        if (Game.PlayerM.GetAttribValue(E.Attribs.ChargeAOE) > 0)
        {
            ChargeAoEDamage zone = Instantiate(Resources.Load<ChargeAoEDamage>("Prefabs/ChargeAoE"), transform.position + Vector3.up * reach / 2, Quaternion.identity);
            zone.transform.localScale = Vector3.one * reach;
            Destroy(zone.gameObject, kChargeZoneTime);
        }
    }

    public void ArenaAttack()
    {
        Attack();
    }

    public void ArenaBlock()
    {
        Block();
    }

    /// <summary>
    /// A hit turned away by the block knocks the attacker back and pays the block damage.
    /// </summary>
    public void Blocked(BattleObject attacker)
    {
        Game.SoundM.Play2DSound(E.SoundList.PlayerBluntHit, 1, 1);
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_BLOCK, 1f);
        CrusadeManager.UpdateProgress(CrusadeType.Block, 1);

        if (attacker != null)
        {
            float blockDamage = Game.PlayerM.GetAttribValue(E.Attribs.BlockDamage);
            if (blockDamage > 0)
                attacker.enemy.TakeDamage(blockDamage, DamageType.Physical);
            attacker.enemy.Knockback(kBlockKnockback);
        }
    }

    void HitEnemy(Enemy enemy, float multiplier)
    {
        float damage = Game.PlayerM.GetAttribValue(E.Attribs.Damage) * multiplier;
        if (Random.value < Game.PlayerM.GetAttribValue(E.Attribs.CritChance))
        {
            damage *= 2 + Game.PlayerM.GetAttribValue(E.Attribs.CritDamage);
            CrusadeManager.UpdateProgress(CrusadeType.CriticalHits, 1);
        }
        Game.SoundM.Play2DSound(E.SoundList.PlayerBluntHit, 1, 1);
        enemy.TakeDamage(Mathf.Round(damage), DamageType.Physical);
    }

    BattleObject NearestEnemy(float range)
    {
        BattleObject nearest = null;
        foreach (BattleObject enemy in Game.GetAllActiveEnemies(true, true))
        {
            if (InReach(enemy, range) && (nearest == null || enemy.transform.position.y < nearest.transform.position.y))
                nearest = enemy;
        }
        return nearest;
    }

    bool InReach(BattleObject enemy, float range)
    {
        float ahead = enemy.transform.position.y - transform.position.y;
        return ahead > -0.5f && ahead <= range;
    }

    void Interaction(int action)
    {
        if (Game.instructionsActive)
            Game.UI.instructions.DidInteraction(action);
    }

    public void AnimCheer()
    {
        cheerTime = kCheerTime;
        SetSprite("cheer_1");
    }

    public bool Intersects(Bounds bounds)
    {
        return bodyCollider.bounds.Intersects(bounds);
    }

    void SetSprite(string spriteName)
    {
        if (spriteName == spriteShown)
            return;
        spriteShown = spriteName;
        Sprite sprite = Game.GetPlayerAnimSprite(spriteName);
        if (sprite != null)
            spriteRenderer.sprite = sprite;
    }
}
