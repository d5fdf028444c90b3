/*
 * Builds and fills the daily dungeon reward popup. Initialize looks up every label, sprite and
 * button by child name under "container" and caches them, so it must run before any Show method
 * uses those fields. ShowNonFinalPrize shows an intermediate prize in reward mode, with the item's
 * level, stats and attributes hidden. ShowFinalPrize shows the tier 3 loot chest, either as a
 * teaser of what finishing earns or as the awarded prize. Both paths redraw the distance progress
 * bar from the dungeon's accumulated and target distances.
 */
using UnityEngine;

public class PopupDungeonReward : MonoBehaviour
{
    UILabel labelItemName;
	UILabel labelItemStatus;
	UILabel labelItemLevel;
	UILabel labelProgress;
	UILabel labelReward;
    UILabel labelHeader;
    UILabel labelAccessoryDesc;

    UILabel[] labelAttributes;
    UILabel[] labelItemStats;
	UISprite spriteItem;
    UISprite spriteBar;
    UISprite spriteBorder;
    ButtonNGUI buttonOkay;
	private const int kNumItemStats = 3;

	/// <summary>
	/// These two values are case labels in GetGearDisplayText, where levels 0 and 10 show a plain
	/// value with no per-level increment.
	/// </summary>
	private const int kNextMinLevel = 0;
	private const int kNextMaxLevel = 10;

	private static E.Attribs[] attribTypes = new E.Attribs[kNumItemStats];
	private static string[] attribTexts = new string[kNumItemStats];

    /// <summary>
    /// Runs every frame; when the popup may be backed out of, it goes through the okay button's
    /// OnClick, so backing out behaves like a tap.
    /// </summary>
    void Update()
    {
        if (Game.CanBackOutPopup(this.gameObject))
        {
            buttonOkay.OnClick();
        }
    }

    public void Initialize()
    {
        Transform titleHolder = transform.Find("container");
        labelItemStatus = titleHolder.GetComponentInChild<UILabel>("labelItemStatus");
		labelItemName = titleHolder.GetComponentInChild<UILabel>("labelItemName");
        buttonOkay = titleHolder.GetComponentInChild<ButtonNGUI>("buttonOkay");

		labelHeader = titleHolder.Find("header").GetComponentInChild<UILabel>("labelHeader");

        Transform progessBarParent = titleHolder.Find("parentProgressBar");
        spriteBar = progessBarParent.GetComponentInChild<UISprite>("spriteBar");
        labelProgress = progessBarParent.GetComponentInChild<UILabel>("labelProgress");

		Transform itemParent = titleHolder.Find("parentItem");
        labelAccessoryDesc = itemParent.GetChildLabel("labelAccessoryDesc");
		spriteItem = itemParent.GetComponentInChild<UISprite>("spriteItem");

		labelItemLevel = itemParent.GetComponentInChild<UILabel>("labelLevel");
		labelReward = itemParent.GetComponentInChild<UILabel>("labelReward");

        spriteBorder = itemParent.GetComponentInChild<UISprite>("spriteBGInnerBorder");

        Transform statHolder = itemParent.Find("parentStats");
        labelItemStats = new UILabel[kNumItemStats];

        // The stat labels are found as "labelStats0" to "labelStats2", one per kNumItemStats.
        for (int i = 0; i < kNumItemStats; ++i)
            labelItemStats[i] = statHolder.GetComponentInChild<UILabel>("labelStats" + i);

		Transform attribHolder = itemParent.Find("parentAttribs");
		labelAttributes = new UILabel[kNumItemStats];

		// Each attribute label sits under its own "attrib{i}" holder; other methods toggle that
		// holder (the label's parent), not the label itself.
		for (int i = 0; i < kNumItemStats; ++i)
		{
			Transform attribTransform = attribHolder.Find("attrib" + i);
			UILabel label = attribTransform.GetComponentInChild<UILabel>("labelAttribute");
			labelAttributes[i] = label;
		}
    }
    
    public void ShowNonFinalPrize(PrizeDef prize, bool firstPrize)
    {
        // The accessory description is hidden here; only SetDisplay in teaser mode shows it.
        labelAccessoryDesc.SetActive(false);
        Transform titleHolder = transform.Find("container");
        Transform item = titleHolder.Find("parentItem");
        // Looks the okay button up again from the hierarchy instead of using the cached
        // buttonOkay, then resets its caption.
        ButtonNGUI button = titleHolder.GetComponentInChild<ButtonNGUI>("buttonOkay");
        button.GetComponentInChild<UILabel>("labelOkay").text = "OKAY";

        SetLabelState(true);

        spriteItem.spriteName = GetPrizeSpriteName(prize);
        spriteItem.atlas = GetPrizeSpriteAtlas(prize);

		DailyDungeonDef dungeon = Game.DailyDungeon;

		labelItemName.text = "Congratulations!";

		// Shows one third of the target distance, rounded; a target of 300 gives "Dash another
		// 100m".
		int distToGo = Mathf.RoundToInt(0.3333f * dungeon.targetDistance);
		labelItemStatus.text = "Dash another [00FF00]" + distToGo + "m[-] to earn the next one!";
		labelReward.text = "You've Received\n[00FF00]" + prize.desc + "![-]";
        UpdateDistanceProgress(dungeon);
    }

    public void ShowFinalPrize(DailyDungeonDef dungeon, bool teaser)
    {

		labelHeader.text = teaser ? "Today's Reward" : "Congratulations";


        // Switches out of reward mode first, but SetDisplay later hides the stats and attribute
        // holders again and shows labelReward only when not a teaser.
        SetLabelState(false);

		// The chest shown is always the tier 3 definition, whatever the dungeon.
		LootChest chestDef = LootChestManager.GetDefOfTier(LootChestTier.LootChestTier3);


		labelItemName.text = chestDef.name;
		
		spriteItem.atlas =  Game.UI.uiAtlas;
		spriteItem.spriteName = chestDef.icon;

        UpdateDistanceProgress(dungeon);

        PlayerDef player = Game.PlayerM.CurPlayer;

        foreach (UILabel attribLabel in labelAttributes)
        {
            attribLabel.transform.parent.gameObject.SetActive(false);
        }

		SetDisplay(dungeon, chestDef, teaser);
    }

    /// <summary>
    /// Toggles only the parent object of the first stat label.
    /// </summary>
    void ShowStats(bool state)
    {
		labelItemStats[0].transform.parent.gameObject.SetActive(state);
    }

    /// <summary>
    /// In reward mode the reward label is shown and the level, stats and attribute holders are
    /// hidden; otherwise the reverse.
    /// </summary>
    void SetLabelState(bool isRewardMode)
    {
        ShowStats(!isRewardMode);

        foreach (UILabel attribLabel in labelAttributes)
        {
            attribLabel.transform.parent.gameObject.SetActive(!isRewardMode);
        }

        labelItemLevel.gameObject.SetActive(!isRewardMode);
        labelReward.gameObject.SetActive(isRewardMode);
    }

    /// <summary>
    /// Indexed prize types build the name from prizeValue truncated to int, so Gear with prizeValue
    /// 12 gives "gearIcon_12". Types without a case return an empty string.
    /// </summary>
    public static string GetPrizeSpriteName(PrizeDef prize)
    {
        switch (prize.prizeType)
        {
            case PrizeTypes.EpicCoins:
                return "icon_shop_epic02";

            case PrizeTypes.Gold:
                return "icon_shop_gold02";

            case PrizeTypes.PetOrbs:
                return "icon_shop_orb01";

            case PrizeTypes.ChallengeTickets:
                return "icon_shop_ticket01";

			case PrizeTypes.Gear:
				return "gearIcon_" + (int)prize.prizeValue;

            case PrizeTypes.Item:
                return "itemIcon_" + (int)prize.prizeValue;

            case PrizeTypes.KeyItem:
                return "keyItemIcon_" + (int)prize.prizeValue;

            case PrizeTypes.Spell:
                return "spellIcon_" + (int)prize.prizeValue;

            case PrizeTypes.Pet:
                return "petIcon_" + (int)prize.prizeValue;

			case PrizeTypes.XP:
				return "Bonus_XP_Icon";
        }

        return string.Empty;
    }

    /// <summary>
    /// Only Gear and Item use their own atlases; every other type, Gold included, falls back to
    /// uiAtlas.
    /// </summary>
    public static UIAtlas GetPrizeSpriteAtlas(PrizeDef prize)
    {
        switch (prize.prizeType)
        {
            case PrizeTypes.Gear:
                return Game.UI.gearAtlas;

            case PrizeTypes.Item:
                return Game.UI.itemAtlas;

            case PrizeTypes.Gold:
                return Game.UI.uiAtlas;
        }

        return Game.UI.uiAtlas;
    }

	static string GetAttribText(E.Attribs attrib)
	{
		return GameDetails.GetAttribText(attrib);
	}

    void UpdateDistanceProgress(DailyDungeonDef dungeon)
    {
        // Adding 0.5 before the int cast rounds non-negative distances half up, so 149.6 becomes
        // 150.
        int current = (int)(dungeon.totalAccumulatedDist + 0.5f);
        int target = (int)(dungeon.targetDistance + 0.5f);

        // Clamping keeps the label from passing the target and the fill amount at or below 1; 150
        // of 300 gives "150/300m" and a fill of 0.5.
        if (current > target)
            current = target;

        labelProgress.text = current + "/" + target + "m";
        spriteBar.fillAmount = (float)current / (float)target;
    }
	void SetDisplay(DailyDungeonDef dungeon, LootChest chestDef, bool teaser)
	{
		foreach (UILabel attribLabel in labelAttributes) 
		{
			attribLabel.transform.parent.gameObject.SetActive(false);
		}

		ShowStats(false);

		string buttonText = "OKAY";
		int distToGo = 0;

		// Teaser distance comes from the dungeon's own rounded getters, not the rounding in
		// UpdateDistanceProgress.
		if (teaser)
		{
			int current = dungeon.GetRoundedCurrentDistance();
			int target = dungeon.GetRoundedTargetDistance();
			distToGo = target - current;
		}
		labelItemStatus.text = string.Empty;

		if (teaser)
			labelItemStatus.text = "Dash another [00FF00]" + distToGo + "m[-] to earn a " + chestDef.name + "!";
		else
			labelItemStatus.text = "Congratulations";

		labelItemLevel.text = string.Empty;

		
		// The reward text is set in both modes but only visible when the chest is actually
		// awarded.
		labelReward.gameObject.SetActive(!teaser);

		labelReward.text = "You've Received a \n[00FF00]" + chestDef.name + "![-]";

		Utils.GetChildLabel(buttonOkay.gameObject, "labelOkay").text = buttonText;

		// The chest description appears only in the teaser.
		labelAccessoryDesc.SetActive(teaser);
		labelAccessoryDesc.text = LootChestManager.GetDefString(chestDef.tier, LootChest.DefValues.descMinusEnding);
	}

	string GetGearDisplayText(int itemLevel, E.Attribs attrib, GearDef gear)
	{
		string display;
		
		// Levels 0 and 10 show only the value. Any other level also shows an increment of value /
		// (level + 1) in integer division; level 4 with value 52 shows "+10".
		switch (itemLevel)
		{
		case kNextMinLevel:
		case kNextMaxLevel:
			int displayValue = GetDisplayValue(attrib, gear);
			
			display = string.Format("{0} [4CFF4C]{1}[-]", GetAttribText(attrib), displayValue);
			break;
			
		default:
			int displayValueByLevel = GetDisplayValue(attrib, gear);
			int increment = displayValueByLevel / (itemLevel + 1);
			
			display = string.Format("{0} [4CFF4C]{1}[-] ([4CFF4C]+{2}[-])", GetAttribText(attrib), displayValueByLevel, increment);
			break;
		}
		

			
		return display;
	}


	static int GetDisplayValue(E.Attribs attrib, GearDef gear)
	{
		// The float display value is truncated toward zero by the int cast.
		float valueToDisplay = Game.UI.GetAttribDisplayValue(attrib, -9999f, false, gear);
		
		return (int)valueToDisplay;
	}
}
