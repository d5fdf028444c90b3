/// <summary>
/// The tips Game.CheckTip shows once each, indexed by id (PlayerDef.tipsSeen has one slot per tip).
/// </summary>
public class TipData
{
    /// <summary>
    /// Eight tips, ids 0 to 7: a tip's id is its index here, so adding one means growing this array
    /// and the per-tip slots in PlayerDef.tipsSeen together.
    /// </summary>
    public TipDef[] tipData = new TipDef[8];

    public TipData()
    {
        // Each tip gives a title, body text and icon name for the info popup; most use
        // popUp_jebTip.
        tipData[0] = new TipDef("Attack!", "Tap the right side of the screen to attack the enemy ahead.", "popUp_jebTip");
        tipData[1] = new TipDef("Block!", "Tap the left side of the screen to block. If you see '!' over an enemy's head, it's about to attack!", "popUp_jebTip");
        tipData[2] = new TipDef("Charge!", "Hold attack to release a magical charge that hits every enemy near you.", "popUp_jebTip");
        // The Items tip reuses the store's gold icon.
        tipData[3] = new TipDef("Items", "Tap an item button to use it. Items are bought in the shop between runs.", "icon_storeGold");
        tipData[4] = new TipDef("Spells", "Spells cost mana. Mana comes back over time and from Mana Pots.", "popUp_jebTip");
        tipData[5] = new TipDef("Pets", "Your pet acts on its own when its button fills. Tap it to use its ability!", "popUp_jebTip");
        tipData[6] = new TipDef("Boss Ahead!", "A boss waits at the end of the level. Block its big attacks!", "popUp_jebScared");
        tipData[7] = new TipDef("Treasure!", "Chests and pouches hold gold, XP and items. Break them as you pass!", "popUp_chest");
    }
}
