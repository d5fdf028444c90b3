/// <summary>
/// The status effects the game puts on the player (by id; ModeRules.InverseModifier is the daily
/// dungeon's environment modifier) and on creatures (slow, poison, stun, frost).
/// </summary>
public class StatusEffectData
{
    public StatusEffectDef[] playerEffectData = new StatusEffectDef[(int)ModeRules.InverseModifier + 1];
    public StatusEffectDef[] creatureEffectData = new StatusEffectDef[4];

    public StatusEffectData()
    {
        playerEffectData[(int)ModeRules.InverseModifier] = Effect((int)ModeRules.InverseModifier, "Inverse Modifier", E.Attribs.EnvironmentDamage, 1f, float.MaxValue);

        // Negative MaxHP is damage per second, negative MoveSpeedMax a share of speed taken away.
        creatureEffectData[(int)E.StatusEffects.Slow] = Effect(0, "Slow", E.Attribs.MoveSpeedMax, -0.5f, 5f);
        creatureEffectData[1] = Effect(1, "Poison", E.Attribs.MaxHP, -3f, 5f);
        creatureEffectData[2] = Effect(2, "Stun", E.Attribs.MoveSpeedMax, -1f, 1f);
        creatureEffectData[3] = Effect(3, "Frost", E.Attribs.MoveSpeedMax, -0.5f, 3f);
    }

    static StatusEffectDef Effect(int id, string name, E.Attribs attrib, float value, float duration)
    {
        return new StatusEffectDef { id = id, name = name, attribs = new E.Attribs[] { attrib }, values = new float[] { value }, duration = duration };
    }
}
