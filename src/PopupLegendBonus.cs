/*
 * Fills a popup that lists legend bonuses according to the player's legend level. Start runs
 * Initialize before SetContent because SetContent reads the itemEntries array that Initialize
 * builds, with one entry per bonus definition found as children "item0", "item1" and so on under
 * parentItems/panelGrid. Bonuses already reached show their text, the next one gets a "Next:"
 * prefix, and later ones are dimmed with their text hidden.
 */
using UnityEngine;

public class PopupLegendBonus : MonoBehaviour
{
  private ItemEntry[] itemEntries;

  public PopupLegendBonus()
  {
  }

  void Start()
  {
    Initialize();
    SetContent();
  }

  public void Initialize()
  {
    var trans = base.transform;

    var legendCnt = LegendBonusData.BonusDefs.Length;
    itemEntries = new ItemEntry[legendCnt];

    for (int i = 0; i < legendCnt; i++)
    {
      var bonusEntry = new ItemEntry();

      Transform itemGridTrans = trans.Find("parentItems");
      Transform panelGridTrans = itemGridTrans.Find("panelGrid");
      Transform itemTrans = panelGridTrans.Find("item" + i);

      bonusEntry.lblDesc = itemTrans.GetComponentInChild<UILabel>("labelDesc");
      var sprItem = itemTrans.GetComponentInChild<UISprite>("spriteItem");
      bonusEntry.sprItem = sprItem;
      bonusEntry.lblNumber = sprItem.transform.GetComponentInChild<UILabel>("labelItem");

      itemEntries[i] = bonusEntry;
    }
  }

  public void SetContent()
  {
    LegendInfo legendInfo = Game.PlayerM.CurPlayer.LegendInfo;
    int legendLevel = legendInfo.legendLevel;

    // Clamped so that a level above the definition count cannot index past the arrays.
    int finishedCnt = Mathf.Min(legendLevel, LegendBonusData.BonusDefs.Length);

    for (int i = 0; i < finishedCnt; i++)
    {
      var entry = itemEntries[i];
      entry.SetState(true);
      var def = LegendBonusData.BonusDefs[i];
      entry.lblDesc.text = def.desc;
      entry.lblNumber.text = (i + 1).ToString();
    }

    // Skipped once every bonus is reached. With level 2 and five definitions, items 0 and 1 show
    // normally, item 2 shows as next, and items 3 and 4 are locked showing 4 and 5.
    if (legendLevel < itemEntries.Length)
    {
      var currBonus = itemEntries[legendLevel];
      currBonus.SetState(true);
      currBonus.lblNumber.text = (legendLevel + 1).ToString();
      currBonus.lblDesc.text = "[00FF00]Next:[-] " + LegendBonusData.BonusDefs[legendLevel].desc;

      for (int i = legendLevel + 1; i < itemEntries.Length; i++)
      {
        var lockedBonus = LegendBonusData.BonusDefs[i];
        var entry = itemEntries[i];
        entry.lblNumber.text = (i + 1).ToString();
        // SetState(false) replaces the description with "???".
        entry.SetState(false);
      }
    }
  }

  /// <summary>
  /// Copies of this struct share the same label and sprite references, so edits made through a
  /// copied entry still reach the UI.
  /// </summary>
  struct ItemEntry
  {
    public UILabel lblNumber;
    public UILabel lblDesc;
    public UISprite sprItem;

    public void SetState(bool value)
    {
      if (value)
      {
        sprItem.color = Color.white;
      }
      else
      {
        DQUtils.DimSprite(sprItem);
        lblDesc.text = "???";
      }
    }
  }
}
