/// <summary>
/// The rules of a game mode: each indexes GameModeDef.modeRules (1 = on), END is the count. The
/// challenge rules share these numbers (E.ChallengeModeRules).
/// </summary>
public enum ModeRules
{
    NoBlock,
    InverseModifier,
    NoArmor,
    NoUseSpells,
    NoUseItems,
    NoPets,
    AntiMagic,
    BossPresent,
    ElementalWeakness,
    ExpertCity,
    ExtraEnemies,
    FastEnemies,
    NoEnemies,
    NoGoldEnemyDrops,
    SlowEnemies,
    ToughEnemies,
    Turretless,
    END
}
