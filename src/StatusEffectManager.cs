/// <summary>
/// Puts status effects (StatusEffectData) on the player (PlayerManager.curStatusEffects, which
/// its attributes add up) and on enemies. Each gets its own copy, whose duration runs down.
/// </summary>
public class StatusEffectManager
{
    public StatusEffectData statusEffectData = new StatusEffectData();

    public void AddCreatureEffect(Enemy enemy, int id)
    {
        enemy.AddEffect(Copy(statusEffectData.creatureEffectData[id]));
    }

    public void AddPlayerEffect(int id, bool showText)
    {
        StatusEffectDef effect = Copy(statusEffectData.playerEffectData[id]);
        Game.PlayerM.curStatusEffects.Add(effect);
        if (showText)
            Game.UI.hud.ShowEffectText(effect.name);
    }

    /// <summary>
    /// Removes the player's effect at index; showText tells the player it wore off, updateHud
    /// redraws the bars it may have changed.
    /// </summary>
    public void RemovePlayerEffect(int index, bool showText, bool updateHud)
    {
        StatusEffectDef effect = Game.PlayerM.curStatusEffects[index];
        Game.PlayerM.curStatusEffects.RemoveAt(index);
        if (showText)
            Game.UI.hud.ShowEffectText(effect.name + " wore off");
        if (updateHud)
            Game.UI.hud.UpdateAll();
    }

    static StatusEffectDef Copy(StatusEffectDef def)
    {
        return new StatusEffectDef { id = def.id, name = def.name, attribs = def.attribs, values = def.values, duration = def.duration };
    }
}
