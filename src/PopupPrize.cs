using UnityEngine;

/// <summary>
/// Shows a prize MapManager.AwardPrize has just paid. Its close button removes it; after a run the
/// game removes it on the next tap.
/// </summary>
public class PopupPrize : NGUIPopup
{
    public UILabel labelDesc;
    public UISprite spriteIcon;

    public void SetValue(PrizeDef prize, bool celebrate)
    {
        labelDesc.text = prize.desc;
        spriteIcon.atlas = PopupDungeonReward.GetPrizeSpriteAtlas(prize);
        spriteIcon.spriteName = PopupDungeonReward.GetPrizeSpriteName(prize);
        if (celebrate)
            Game.SoundM.Play2DSound(E.SoundList.UINewBest);
    }
}
