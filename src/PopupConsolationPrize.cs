using UnityEngine;

/// <summary>
/// The prize a challenge or minigame run earns when it wins no node prize: paid when shown. Okay
/// goes back to the world map, since the run shows no other end screen then.
/// </summary>
public class PopupConsolationPrize : PopupRunEnd
{
    public UILabel labelTier;
    public UILabel labelDesc;
    public UISprite spriteIcon;

    public void SetValue(PrizeDef prize, int tier)
    {
        Game.MapM.AwardPrize(prize.id, false);
        labelTier.text = "Tier " + tier + " Prize";
        labelDesc.text = prize.desc;
        spriteIcon.atlas = PopupDungeonReward.GetPrizeSpriteAtlas(prize);
        spriteIcon.spriteName = PopupDungeonReward.GetPrizeSpriteName(prize);
    }
}
