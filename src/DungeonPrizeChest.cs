using UnityEngine;

/// <summary>
/// A daily dungeon prize chest on the path (DailyDungeonDef spawns it when a distance prize is
/// won). Reaching it opens it and shows the prize in the dungeon's reward popup.
/// </summary>
public class DungeonPrizeChest : MonoBehaviour
{
    public int prizeId;
    public bool isFinal;

    public void Init(int _prizeId, bool _isFinal)
    {
        prizeId = _prizeId;
        isFinal = _isFinal;
    }

    public void Open()
    {
        Game.SoundM.Play2DSound(E.SoundList.PlayerPickUpChest, 1f, 1f);
        if (isFinal)
        {
            PopupManager.ShowDungeonPopup(DungeonPopupType.Final);
            return;
        }
        PopupDungeonReward reward = Game.PopupM.SetActivePopup("popupDungeonFinal", false, true, null, true).GetComponent<PopupDungeonReward>();
        reward.Initialize();
        reward.ShowNonFinalPrize(Game.MapM.GetPrizeDefByID(prizeId), Game.CurDungeonInfo.AwardedPrizes == 1);
    }
}
