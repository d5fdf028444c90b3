/*
 * Runs a shop popup that sells two use items and six gear pieces for Epic currency, and unlocks or
 * upgrades one legendary item with gift pieces. Awake looks up every widget by name, wires the
 * buttons and parks the panel off-screen. TransIn then slides the panel in, and only after that
 * does PopulateGridCR spawn the grid entries, one every 0.1 seconds. The static selectedInvUseItem
 * (an index into cmpListItems, or -1 for the legendary) and the clickedLeg flag hold the
 * selection. After each buy, equip or upgrade, HandleClickItem or HandleLegItemClick is called
 * again to redraw the detail area.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake assigns every public widget field from a name lookup. They are NonSerialized, so Unity
/// does not serialize them and any value set in the editor is replaced.
/// </summary>
public class PopupHolidayShop : MonoBehaviour
{
	// ButtonNGUI's:
	[System.NonSerialized]
	public ButtonNGUI Close_ButtonNGUI;
	[System.NonSerialized]
	public ButtonNGUI Buy_ButtonNGUI;
	[System.NonSerialized]
	public ButtonNGUI Upgrade_ButtonNGUI;
	[System.NonSerialized]
	public ButtonNGUI Equip_ButtonNGUI;
	[System.NonSerialized]
	public ButtonNGUI LegItemButton_ButtonNGUI;
	// UIGrid's:
	[System.NonSerialized]
	public UIGrid Grid_UIGrid;
	// UILabel's:
	[System.NonSerialized]
	public UILabel GameTitle_UILabel;
	[System.NonSerialized]
	public UILabel TimeLeft_UILabel;
	[System.NonSerialized]
	public UILabel ItemTitle_UILabel;
	[System.NonSerialized]
	public UILabel ItemProgressVal_UILabel;
	[System.NonSerialized]
	public UILabel Buy_label_UILabel;
	[System.NonSerialized]
	public UILabel Upgrade_label_UILabel;
	[System.NonSerialized]
	public UILabel Special0_Special_UILabel;
	[System.NonSerialized]
	public UILabel Special1_Special_UILabel;
	[System.NonSerialized]
	public UILabel Special2_Special_UILabel;
	[System.NonSerialized]
	public UILabel Stat_0_Label_UILabel;
	[System.NonSerialized]
	public UILabel Stat_0_Val_UILabel;
	[System.NonSerialized]
	public UILabel Stat_1_Label_UILabel;
	[System.NonSerialized]
	public UILabel Stat_1_Val_UILabel;
	[System.NonSerialized]
	public UILabel Stat_2_Label_UILabel;
	[System.NonSerialized]
	public UILabel Stat_2_Val_UILabel;
	[System.NonSerialized]
	public UILabel labelNext_UILabel;
	[System.NonSerialized]
	public UILabel labelMiniDesc_UILabel;
	[System.NonSerialized]
	public UILabel Equip_label_UILabel;
	[System.NonSerialized]
	public UILabel LegItemDesc_UILabel;
	[System.NonSerialized]
	public UILabel LegItemDesc2_UILabel;
	// UIPanel's:
	[System.NonSerialized]
	public UIPanel popupHolidayShop_UIPanel;
	// UISprite's:
	[System.NonSerialized]
	public UISprite spriteClickShield_UISprite;
	[System.NonSerialized]
	public UISprite Close_UISprite;
	[System.NonSerialized]
	public UISprite Close_Icon_UISprite;
	[System.NonSerialized]
	public UISprite Close_Highlight_UISprite;
	[System.NonSerialized]
	public UISprite DescBG_UISprite;
	[System.NonSerialized]
	public UISprite BG_UISprite;
	[System.NonSerialized]
	public UISprite spriteIconType_UISprite;
	[System.NonSerialized]
	public UISprite ItemProgressBG_UISprite;
	[System.NonSerialized]
	public UISprite ItemProgressFill_UISprite;
	[System.NonSerialized]
	public UISprite ItemProgressFillBG_UISprite;
	[System.NonSerialized]
	public UISprite Buy_UISprite;
	[System.NonSerialized]
	public UISprite Buy_Highlight_UISprite;
	[System.NonSerialized]
	public UISprite Buy_Icon_UISprite;
	[System.NonSerialized]
	public UISprite Upgrade_UISprite;
	[System.NonSerialized]
	public UISprite Upgrade_Highlight_UISprite;
	[System.NonSerialized]
	public UISprite Special0_Icon_UISprite;
	[System.NonSerialized]
	public UISprite Special1_Icon_UISprite;
	[System.NonSerialized]
	public UISprite Special2_Icon_UISprite;
	[System.NonSerialized]
	public UISprite Equip_UISprite;
	[System.NonSerialized]
	public UISprite Equip_Highlight_UISprite;
	[System.NonSerialized]
	public UISprite GridDim_UISprite;
	[System.NonSerialized]
	public UISprite GridDetail1_UISprite;
	[System.NonSerialized]
	public UISprite GridDetail2_UISprite;
	[System.NonSerialized]
	public UISprite LegItemFrame_UISprite;
	[System.NonSerialized]
	public UISprite LegItemIcon_UISprite;
	[System.NonSerialized]
	public UISprite LegItemBG_UISprite;
	[System.NonSerialized]
	public UISprite LegItemDetail1_UISprite;
	[System.NonSerialized]
	public UISprite LegItemDetail2_UISprite;
	[System.NonSerialized]
	public UISprite LegItemDetail3_UISprite;
	[System.NonSerialized]
	public UISprite LegItemDetail4_UISprite;

	// UIWidgets
	[System.NonSerialized]
	public UIWidget Main_UIWidget;
	[System.NonSerialized]
	public UIWidget Desc_UIWidget;
	[System.NonSerialized]
	public UIWidget ItemProgress_UIWidget;
	[System.NonSerialized]
	public UIWidget ItemStats_UIWidget;
	[System.NonSerialized]
	public UIWidget Special0_UIWidget;
	[System.NonSerialized]
	public UIWidget Special1_UIWidget;
	[System.NonSerialized]
	public UIWidget Special2_UIWidget;
	[System.NonSerialized]
	public UIWidget Stat_0_UIWidget;
	[System.NonSerialized]
	public UIWidget Stat_1_UIWidget;
	[System.NonSerialized]
	public UIWidget Stat_2_UIWidget;
	[System.NonSerialized]
	public UIWidget LegItemButton_UIWidget;

	/// <summary>
	/// Grid order follows these arrays: use items first, then gear, in array order. Awake fills
	/// them.
	/// </summary>
	[System.NonSerialized]
	public int[] gearDefIds;
	[System.NonSerialized]
	public int[] useItemIds;
	/// <summary>
	/// This id indexes legendaryGearLevels and ownedGear directly, and it also builds the legendary
	/// icon's sprite name.
	/// </summary>
	[System.NonSerialized]
	public int legendaryId;

	/// <summary>
	/// labelSpecials, labelStats, labelValues and spriteSpecials each hold three slots in widget
	/// order 0..2, so SetStats can write slot i through one index.
	/// </summary>
	private UILabel[] labelSpecials;
	private UILabel[] labelStats;
	private UILabel[] labelValues;
	private UISprite[] spriteSpecials;

	/// <summary>
	/// PopulateGridCR gives each entry an index equal to its list position. HandleClickItem and the
	/// Buy/Equip handlers rely on this, because they index the list with selectedInvUseItem.
	/// </summary>
	public List<cmpInvUseItem> cmpListItems = new List<cmpInvUseItem>();
	public GameObject itemPrefab;

	/// <summary>
	/// These positions are static, so all instances share them. Awake sets mainPosition and
	/// hiddenPosition before any slide uses them.
	/// </summary>
	private static Vector3 mainPosition;
	private static Vector3 hiddenPosition;
	private static Vector3 origDescDimPos;
	private static Vector3 origDescPos;

	/// <summary>
	/// This selection is static, so it outlives the popup and Awake passes it back into
	/// HandleClickItem. HandleLegItemClick sets it to -1 so that no grid entry counts as selected.
	/// </summary>
	public static int selectedInvUseItem = 0;
	/// <summary>
	/// Duration handed to Utils.Move for both the slide-in and the slide-out.
	/// </summary>
	public static float windowTransSpeed = 0.25f;

	string defaultDesc = "";
	string defaultTitle = "";
	/// <summary>
	/// Set to true only by HandleLegItemClick and cleared by HandleClickItem. EquipSelectedItem
	/// checks it to decide whether to equip the legendary.
	/// </summary>
	bool clickedLeg = false;

	[System.NonSerialized]
	private Dictionary<string, Component> components;


#pragma warning disable 0108
	private void Awake ()
#pragma warning restore 0108
	{
		// Game.DicAll fills the name-to-component map. Each indexer below throws
		// KeyNotFoundException if a name is missing, and "as" gives null if the component has a
		// different type.
		Game.DicAll(gameObject, out components);
		Close_ButtonNGUI = components["Close_ButtonNGUI"] as ButtonNGUI;
		Buy_ButtonNGUI = components["Buy_ButtonNGUI"] as ButtonNGUI;
		Upgrade_ButtonNGUI = components["Upgrade_ButtonNGUI"] as ButtonNGUI;
		Equip_ButtonNGUI = components["Equip_ButtonNGUI"] as ButtonNGUI;
		LegItemButton_ButtonNGUI = components["LegItemButton_ButtonNGUI"] as ButtonNGUI;
		Grid_UIGrid = components["Grid_UIGrid"] as UIGrid;
		GameTitle_UILabel = components["GameTitle_UILabel"] as UILabel;
		TimeLeft_UILabel = components["TimeLeft_UILabel"] as UILabel;
		ItemTitle_UILabel = components["ItemTitle_UILabel"] as UILabel;
		ItemProgressVal_UILabel = components["ItemProgressVal_UILabel"] as UILabel;
		Buy_label_UILabel = components["Buy_label_UILabel"] as UILabel;
		Upgrade_label_UILabel = components["Upgrade_label_UILabel"] as UILabel;
		Special0_Special_UILabel = components["Special0_Special_UILabel"] as UILabel;
		Special1_Special_UILabel = components["Special1_Special_UILabel"] as UILabel;
		Special2_Special_UILabel = components["Special2_Special_UILabel"] as UILabel;
		Stat_0_Label_UILabel = components["Stat_0_Label_UILabel"] as UILabel;
		Stat_0_Val_UILabel = components["Stat_0_Val_UILabel"] as UILabel;
		Stat_1_Label_UILabel = components["Stat_1_Label_UILabel"] as UILabel;
		Stat_1_Val_UILabel = components["Stat_1_Val_UILabel"] as UILabel;
		Stat_2_Label_UILabel = components["Stat_2_Label_UILabel"] as UILabel;
		Stat_2_Val_UILabel = components["Stat_2_Val_UILabel"] as UILabel;
		labelNext_UILabel = components["labelNext_UILabel"] as UILabel;
		labelMiniDesc_UILabel = components["labelMiniDesc_UILabel"] as UILabel;
		Equip_label_UILabel = components["Equip_label_UILabel"] as UILabel;
		LegItemDesc_UILabel = components["LegItemDesc_UILabel"] as UILabel;
		LegItemDesc2_UILabel = components["LegItemDesc2_UILabel"] as UILabel;
		popupHolidayShop_UIPanel = components["popupHolidayShop_UIPanel"] as UIPanel;
		spriteClickShield_UISprite = components["spriteClickShield_UISprite"] as UISprite;
		Close_UISprite = components["Close_UISprite"] as UISprite;
		Close_Icon_UISprite = components["Close_Icon_UISprite"] as UISprite;
		Close_Highlight_UISprite = components["Close_Highlight_UISprite"] as UISprite;
		DescBG_UISprite = components["DescBG_UISprite"] as UISprite;
		BG_UISprite = components["BG_UISprite"] as UISprite;
		spriteIconType_UISprite = components["spriteIconType_UISprite"] as UISprite;
		ItemProgressBG_UISprite = components["ItemProgressBG_UISprite"] as UISprite;
		ItemProgressFill_UISprite = components["ItemProgressFill_UISprite"] as UISprite;
		ItemProgressFillBG_UISprite = components["ItemProgressFillBG_UISprite"] as UISprite;
		Buy_UISprite = components["Buy_UISprite"] as UISprite;
		Buy_Highlight_UISprite = components["Buy_Highlight_UISprite"] as UISprite;
		Buy_Icon_UISprite = components["Buy_Icon_UISprite"] as UISprite;
		Upgrade_UISprite = components["Upgrade_UISprite"] as UISprite;
		Upgrade_Highlight_UISprite = components["Upgrade_Highlight_UISprite"] as UISprite;
		Special0_Icon_UISprite = components["Special0_Icon_UISprite"] as UISprite;
		Special1_Icon_UISprite = components["Special1_Icon_UISprite"] as UISprite;
		Special2_Icon_UISprite = components["Special2_Icon_UISprite"] as UISprite;
		Equip_UISprite = components["Equip_UISprite"] as UISprite;
		Equip_Highlight_UISprite = components["Equip_Highlight_UISprite"] as UISprite;
		GridDim_UISprite = components["GridDim_UISprite"] as UISprite;
		GridDetail1_UISprite = components["GridDetail1_UISprite"] as UISprite;
		GridDetail2_UISprite = components["GridDetail2_UISprite"] as UISprite;
		LegItemFrame_UISprite = components["LegItemFrame_UISprite"] as UISprite;
		LegItemIcon_UISprite = components["LegItemIcon_UISprite"] as UISprite;
		LegItemBG_UISprite = components["LegItemBG_UISprite"] as UISprite;
		LegItemDetail1_UISprite = components["LegItemDetail1_UISprite"] as UISprite;
		LegItemDetail2_UISprite = components["LegItemDetail2_UISprite"] as UISprite;
		LegItemDetail3_UISprite = components["LegItemDetail3_UISprite"] as UISprite;
		LegItemDetail4_UISprite = components["LegItemDetail4_UISprite"] as UISprite;
		Main_UIWidget = components["Main_UIWidget"] as UIWidget;
		Desc_UIWidget = components["Desc_UIWidget"] as UIWidget;
		ItemProgress_UIWidget = components["ItemProgress_UIWidget"] as UIWidget;
		ItemStats_UIWidget = components["ItemStats_UIWidget"] as UIWidget;
		Special0_UIWidget = components["Special0_UIWidget"] as UIWidget;
		Special1_UIWidget = components["Special1_UIWidget"] as UIWidget;
		Special2_UIWidget = components["Special2_UIWidget"] as UIWidget;
		Stat_0_UIWidget = components["Stat_0_UIWidget"] as UIWidget;
		Stat_1_UIWidget = components["Stat_1_UIWidget"] as UIWidget;
		Stat_2_UIWidget = components["Stat_2_UIWidget"] as UIWidget;
		LegItemButton_UIWidget = components["LegItemButton_UIWidget"] as UIWidget;
		// Button wiring: Close slides out, Buy and Equip act on the grid selection, and Upgrade
		// and the legendary tile work on legendaryId.
		Close_ButtonNGUI.ClickCallback = TransOut;
		Buy_ButtonNGUI.ClickCallback = BuySelected;
		Upgrade_ButtonNGUI.ClickCallback = UpgradeLegItem;
		LegItemButton_ButtonNGUI.ClickCallback = HandleLegItemClick;
		Equip_ButtonNGUI.ClickCallback = EquipSelectedItem;
		// The arrays are built here, after the fields are assigned, so they hold the looked-up
		// widgets and not nulls.
		labelSpecials = new UILabel[] { Special0_Special_UILabel, Special1_Special_UILabel, Special2_Special_UILabel };
		spriteSpecials = new UISprite[] { Special0_Icon_UISprite, Special1_Icon_UISprite, Special2_Icon_UISprite };
		labelStats = new UILabel[] { Stat_0_Label_UILabel, Stat_1_Label_UILabel, Stat_2_Label_UILabel };
		labelValues = new UILabel[] { Stat_0_Val_UILabel, Stat_1_Val_UILabel, Stat_2_Val_UILabel };
		// The action buttons and the stats block start hidden. A later selection decides which
		// ones to show.
		Buy_ButtonNGUI.gameObject.SetActive(false);
		Equip_ButtonNGUI.gameObject.SetActive(false);
		Upgrade_ButtonNGUI.gameObject.SetActive(false);
		ItemStats_UIWidget.gameObject.SetActive(false);
		LegItemDesc_UILabel.gameObject.SetActive(true);
		labelMiniDesc_UILabel.gameObject.SetActive(false);
		LegItemDesc_UILabel.text = string.Empty;
		mainPosition = Vector3.zero;
		// The panel starts 1500 units to the right and TransIn slides it to the origin.
		hiddenPosition = new Vector3(1500, 0, 0);
		Main_UIWidget.transform.localPosition = hiddenPosition;
		defaultTitle = "";
		defaultDesc = "";
		// PopulateGridCR adds entries only after the slide-in. Unless the list already holds
		// entries, this call falls into the out-of-range branch and shows defaultTitle and
		// defaultDesc.
		HandleClickItem(selectedInvUseItem);
		useItemIds = new int[] { 70, 71 };
		gearDefIds = new int[] { 136, 137, 138, 139, 140, 141 };
		legendaryId = 142;
		// The sprite name is built from the id, e.g. 142 gives "gearIcon_142", and it is looked up
		// in the gear atlas.
		LegItemIcon_UISprite.spriteName = "gearIcon_" + legendaryId.ToString();
		LegItemIcon_UISprite.atlas = Game.UI.gearAtlas;
		// One metric with value 1 is reported each time the popup wakes.
		ServerManager.ReportMetricV2(E.MetricType.HolidayShopOpened.ToString(), 1);
		TransIn();
	}


	/// <summary>
	/// Redraws the detail area for the grid entry at index. It first hides Buy, Equip, Upgrade and
	/// the progress bar, then shows only what the entry's type calls for. Any index outside the
	/// list, including -1, shows the default title and description. The frame highlight is
	/// recalculated for every entry at the end.
	/// </summary>
	private void HandleClickItem (int index)
	{
		clickedLeg = false;
		Buy_ButtonNGUI.gameObject.SetActive(false);
		ItemProgress_UIWidget.gameObject.SetActive(false);
		Upgrade_ButtonNGUI.gameObject.SetActive(false);
		Equip_ButtonNGUI.gameObject.SetActive(false);
		LegItemFrame_UISprite.spriteName = "frame_pet_action";
		selectedInvUseItem = index;
		// The bounds check guards the list access below. Awake can call this before the grid
		// exists.
		if (index >= 0 && index < cmpListItems.Count)
		{
			LegItemDesc_UILabel.pivot = UIWidget.Pivot.TopLeft;
			spriteIconType_UISprite.gameObject.SetActive(true);
			cmpInvUseItem item = cmpListItems[index];
			if (item.useItemDef != null)
			{
				spriteIconType_UISprite.spriteName = "icon_smallItem";
				ItemTitle_UILabel.text = item.useItemDef.name;
				// costType 1 gives a purple title; any other value gives yellow.
				ItemTitle_UILabel.color = (item.useItemDef.costType == 1) ? Colors.UIPurple : Colors.UIYellow;
				ItemStats_UIWidget.gameObject.SetActive(false);
				LegItemDesc_UILabel.gameObject.SetActive(true);
				LegItemDesc_UILabel.text = item.useItemDef.desc;
				// Only exact equality of current and max amount counts as maxed.
				bool isMaxed = item.currentAmount == item.maxAmount;
				Buy_ButtonNGUI.gameObject.SetActive(true);
				// Buy stays visible with "Full" on it. BuySelected then checks the amounts and
				// skips the purchase.
				Buy_label_UILabel.text = (isMaxed) ? "Full" : item.price.ToString();
			}
			else if (item.gearDef != null)
			{
				LegItemDesc_UILabel.gameObject.SetActive(false);
				ItemStats_UIWidget.gameObject.SetActive(true);
				SetStats(item.gearDef);
				// Unowned gear offers Buy. Owned gear offers Equip only while it isn't equipped.
				// Owned and equipped gear shows neither button.
				if (!Game.GearM.OwnsGear(item.gearDef.id))
				{
					Buy_ButtonNGUI.gameObject.SetActive(true);
				}
				else
				{
					if (!Game.GearM.IsGearEquipped(item.gearDef))
					{
						Equip_ButtonNGUI.gameObject.SetActive(true);
					}
				}
				// The price label is written even when Buy stays hidden.
				Buy_label_UILabel.text = item.price.ToString();
			}
		}
		else
		{
			spriteIconType_UISprite.gameObject.SetActive(false);
			ItemTitle_UILabel.text = defaultTitle;
			LegItemDesc_UILabel.text = defaultDesc;
		}
		// Only the entry whose index matches the stored selection gets the selected frame color.
		for (int i = 0; i < cmpListItems.Count; i++)
		{
			cmpListItems[i].SetFrameColor(cmpListItems[i].index == selectedInvUseItem);
		}
	}


	/// <summary>
	/// Acts on the grid selection when it is in range. After a legendary click, selectedInvUseItem
	/// is -1, so only the clickedLeg block at the end runs.
	/// </summary>
	private void EquipSelectedItem ()
	{
		if (selectedInvUseItem >= 0 && selectedInvUseItem < cmpListItems.Count)
		{
			cmpInvUseItem item = cmpListItems[selectedInvUseItem];
			if (item.useItemDef != null)
			{
				Game.UseItemM.IsItemEquipped(item.useItemDef.id);
			}
			else if (item.gearDef != null)
			{
				// Accessories skip GearM.EquipGear and are written straight into curGear: id 136
				// goes to slot 3, id 137 to slot 4. Any other accessory id changes nothing.
				if (item.gearDef.gearType == E.GearTypes.Accessory)
				{
					if (item.gearDef.id == 136)
						Game.PlayerM.CurPlayer.curGear[3] = item.gearDef;
					else if (item.gearDef.id == 137)
						Game.PlayerM.CurPlayer.curGear[4] = item.gearDef;
				}
				else
				{
					Game.GearM.EquipGear(item.gearDef);
                    Game.SoundM.Play2DSound(E.SoundList.UIEquip);
                }
				// Refreshes tab 0 of the player panel so it shows the new gear. The redraw then
				// hides Equip, because the item now counts as equipped.
				Game.UI.panelPlayer.RefreshTab(0);
				HandleClickItem(item.index);
			}
		}
		if (clickedLeg)
		{
			// Equips the legendary through GearM and redraws its view, which hides Equip once
			// IsGearEquipped reports true.
			Game.GearM.EquipGear(Game.GearM.GetGearByID(legendaryId));
            Game.SoundM.Play2DSound(E.SoundList.UIEquip);
            HandleLegItemClick();
		}
	}


	/// <summary>
	/// Every purchase is checked against Epic currency, for gear as well as use items. If the
	/// player can't afford it, only the not-enough popup appears.
	/// </summary>
	private void BuySelected ()
	{
		if (selectedInvUseItem >= 0 && selectedInvUseItem < cmpListItems.Count)
		{
			cmpInvUseItem item = cmpListItems[selectedInvUseItem];
			int priceToCheck = item.price;
			bool shouldTakePremium = false;
			if (item.useItemDef != null)
			{
				shouldTakePremium = true;
			}
			// A use item is bought only while below its max, and gear only while unowned. If
			// neither holds, nothing is spent, but the header and detail view still refresh.
			if (!Game.PlayerM.HasCurrency(E.Currency.Epic, priceToCheck))
			{
				UIManager.ShowNotEnoughEpicPopup();
			}
			else
			{
				if (shouldTakePremium && item.currentAmount != item.maxAmount)
				{
					// The item is granted before the currency is taken. SetFromDef then re-applies
					// the def to the grid entry.
					Game.UseItemM.BoughtItem(item.useItemDef);
					item.SetFromDef(item.useItemDef);
					Game.ClickEffect();
					Game.PlayerM.DecreaseCurrency(E.Currency.Epic, priceToCheck);
				}
				else if (item.gearDef != null && !Game.GearM.OwnsGear(item.gearDef.id))
				{
					Game.ClickEffect();
					// Gear purchases also play a firework show; use-item purchases only play the
					// click effect.
					Game.FireWorkShow();
					Game.GearM.BoughtGear(item.gearDef);
					Game.PlayerM.DecreaseCurrency(E.Currency.Epic, priceToCheck);
				}
				Game.UI.UpdatePlayerHeader();
				HandleClickItem(selectedInvUseItem);
			}
		}
	}


	/// <summary>
	/// Shows the legendary item's details and selects it instead of any grid entry. Stats and Equip
	/// appear only from level 1. The Upgrade button appears while gift pieces reach 5 and the level
	/// is under 10. Otherwise a progress bar shows pieces out of 5, or MAXED at level 10.
	/// </summary>
	private void HandleLegItemClick ()
	{
		clickedLeg = true;
		LegItemDesc_UILabel.pivot = UIWidget.Pivot.TopLeft;
		selectedInvUseItem = -1;
		for (int i = 0; i < cmpListItems.Count; i++)
		{
			cmpListItems[i].SetFrameColor(false);
		}
		spriteIconType_UISprite.gameObject.SetActive(true);
		Upgrade_ButtonNGUI.gameObject.SetActive(false);
		Buy_ButtonNGUI.gameObject.SetActive(false);
		Equip_ButtonNGUI.gameObject.SetActive(false);
		SetLegendaryStats();
		GearDef gear = Game.GearM.GetGearByID(legendaryId);
		ItemTitle_UILabel.text = gear.name;
		LegItemFrame_UISprite.spriteName = "frame_pet_action_Selected";
		// The level list is indexed by gear id, so it must have more than legendaryId entries.
		int legendaryLevel = Game.CurPlayer.legendaryGearLevels[legendaryId];
		if (legendaryLevel > 0)
		{
			LegItemDesc2_UILabel.text = "Lv." + legendaryLevel.ToString();
			LegItemDesc_UILabel.gameObject.SetActive(false);
			ItemStats_UIWidget.gameObject.SetActive(true);
			SetStats(gear);
			if (!Game.GearM.IsGearEquipped(Game.GearM.GetGearByID(legendaryId)))
			{
				Equip_ButtonNGUI.gameObject.SetActive(true);
			}
		}
		else
		{
			ItemStats_UIWidget.gameObject.SetActive(false);
			LegItemDesc_UILabel.gameObject.SetActive(true);
			LegItemDesc_UILabel.text = "Unlock this legendary item from collecting gift pieces from chests.";
		}
		// Fill fraction of the 5 pieces one step costs. For example, 3 pieces gives 0.6 and the
		// label "3 / 5". 7 pieces gives 1.4, which passes the check below, so Upgrade is offered
		// instead of the bar.
		float amount = Game.CurPlayer.giftPieces / 5f;
		if (amount >= 1 && legendaryLevel < 10)
		{
			if (legendaryLevel == 0)
			{
				Upgrade_label_UILabel.text = "UNLOCK";
			}
			else
			{
				Upgrade_label_UILabel.text = "UPGRADE";
			}
			Upgrade_label_UILabel.text = (legendaryLevel == 0) ? "UNLOCK" : "UPGRADE";
			Upgrade_ButtonNGUI.gameObject.SetActive(true);
			ItemProgress_UIWidget.gameObject.SetActive(false);
		}
		else if (legendaryLevel < 10)
		{
			// Reached when pieces are under 5 and the level is under 10.
			ItemProgress_UIWidget.gameObject.SetActive(true);
			ItemProgressFill_UISprite.fillAmount = amount;
			ItemProgressVal_UILabel.text = Game.CurPlayer.giftPieces.ToString() + " / 5";
		}
		else
		{
			// Reached at level 10, whatever the piece count.
			ItemProgress_UIWidget.gameObject.SetActive(true);
			ItemProgressFill_UISprite.fillAmount = amount;
			ItemProgressVal_UILabel.text = "MAXED";
		}
	}


	/// <summary>
	/// Spends gift pieces on the legendary item, then saves and redraws. The redraw recalculates
	/// whether Upgrade is still offered.
	/// </summary>
	private void UpgradeLegItem ()
	{
		int legendaryLevel = Game.CurPlayer.legendaryGearLevels[legendaryId];
		// UpgradeLegItem has no piece check of its own. It is reached only through the Upgrade
		// button, which HandleLegItemClick shows only with at least 5 pieces and a level under 10.
		// The first press marks the item owned at level 1. Later presses raise the level up to the
		// cap of 10. Both spend 5 pieces.
		if (!Game.CurPlayer.ownedGear[legendaryId])
		{
			// Ownership, not the level value, decides between unlocking and upgrading. An unowned
			// item is reset to level 1 even if its level entry held something else.
			Game.CurPlayer.ownedGear[legendaryId] = true;
			Game.CurPlayer.legendaryGearLevels[legendaryId] = 1;
			Game.CurPlayer.giftPieces -= 5;
		}
		else
		{
			if (Game.CurPlayer.legendaryGearLevels[legendaryId] < 10)
			{
				Game.CurPlayer.legendaryGearLevels[legendaryId]++;
			}
			// The click effect plays only on the upgrade path. Pieces are taken even when the
			// level is already 10 and doesn't rise.
			Game.ClickEffect();
			Game.CurPlayer.giftPieces -= 5;
		}
		PlayerDef player = Game.PlayerM.CurPlayer;
		// Saves right away, so the spent pieces and the new level are stored before the view
		// refreshes.
		SaveDataManager.SavePlayerData();
		HandleLegItemClick();
	}


	/// <summary>
	/// Runs PopulateGridCR as a coroutine on this component, so it stops if the component is
	/// disabled or destroyed.
	/// </summary>
	private void PopulateGrid ()
	{
		StartCoroutine(PopulateGridCR());
	}

	/// <summary>
	/// The "Lv.N" label appears only when the item is owned and its level is above 0. Otherwise it
	/// is blanked.
	/// </summary>
	public void SetLegendaryStats()
	{
		int legendaryLevel = Game.CurPlayer.legendaryGearLevels[legendaryId];
		if (legendaryLevel > 0 && Game.CurPlayer.ownedGear[legendaryId])
		{
			LegItemDesc2_UILabel.text = "Lv." + legendaryLevel.ToString();
		}
		else
		{
			LegItemDesc2_UILabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Spawns one grid entry per use item, then one per gear piece, with a 0.1 second wait after
	/// each. The eight ids set in Awake take about 0.8 seconds in all. count keeps running across
	/// both loops, so use items get indexes 0 and 1 and gear gets 2 to 7, which match their list
	/// positions.
	/// </summary>
	IEnumerator PopulateGridCR ()
	{
		SetLegendaryStats();
		int count = 0;
		for (int i = 0; i < useItemIds.Length; i++)
		{
			// Entries are parented without keeping world position, then scaled to 0.8 in x and y.
			// The grid is repositioned after each one so the firework fires at the entry's final
			// spot.
			Transform cmpTrans = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity).transform;
			cmpTrans.SetParent(Grid_UIGrid.transform, false);
			cmpTrans.transform.localScale = new Vector3(0.8f, 0.8f);
			cmpInvUseItem newCmp = new cmpInvUseItem(cmpTrans, count);
			UseItemDef def = Game.UseItemM.GetItemById(useItemIds[i]);
			newCmp.SetFromDef(def);
			newCmp.SetFrameColor(false);
			newCmp.index = count;
			count++;
			// Each button is registered with its own index, and the handler forwards that index to
			// HandleClickItem.
			DQUtils.SetHandler(newCmp.button, newCmp.index, (int x) => HandleClickItem(x));
			cmpListItems.Add(newCmp);
			Grid_UIGrid.Reposition();
			Game.ShootFireWork(cmpTrans.transform.position, Colors.RandConfettiColor());
			if (i == 0)
			{
				// Selects the first use item as soon as it exists, so the detail area has content
				// while the grid is still filling.
				HandleClickItem(0);
			}
			yield return new WaitForSeconds(0.1f);
		}
		for (int i = 0; i < gearDefIds.Length; i++)
		{
			Transform cmpTrans = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity).transform;
			cmpTrans.SetParent(Grid_UIGrid.transform, false);
			cmpTrans.transform.localScale = new Vector3(0.8f, 0.8f);
			cmpInvUseItem newCmp = new cmpInvUseItem(cmpTrans, count);
			GearDef def = Game.GearM.GetGearByID(gearDefIds[i]);
			newCmp.SetFromDef(def);
			newCmp.SetFrameColor(false);
			newCmp.index = count;
			count++;
			DQUtils.SetHandler(newCmp.button, newCmp.index, (int x) => HandleClickItem(x));
			cmpListItems.Add(newCmp);
			Grid_UIGrid.Reposition();
			Game.ShootFireWork(cmpTrans.transform.position, Colors.RandConfettiColor());
			yield return new WaitForSeconds(0.1f);
		}
	}


	/// <summary>
	/// These are public entry points. Both hand off to coroutines on this component.
	/// </summary>
	public void TransIn ()
	{
		StartCoroutine(TransInCR());
	}


	public void TransOut ()
	{
		StartCoroutine(TransOutCR());
	}


	IEnumerator TransInCR ()
	{
		// Waits for the slide-in to finish before filling the grid, so entries and fireworks
		// appear only once the panel is in place.
		yield return StartCoroutine(Utils.Move(Main_UIWidget.transform, hiddenPosition, mainPosition, windowTransSpeed, Game.curves.transIn, false));
		PopulateGrid();
		yield return null;
	}


	IEnumerator TransOutCR ()
	{
		// The coroutine doesn't wait for the move. The popup is removed through the move's
		// completion callback, once the panel reaches hiddenPosition.
		StartCoroutine(Utils.Move(Main_UIWidget.transform, mainPosition, hiddenPosition, windowTransSpeed, Game.curves.transOut, false, 0f, () => { Game.PopupM.RemoveActivePopup(); }));
		yield return null;
	}


	/// <summary>
	/// Fills the gear detail view: title and color, the legendary "Next" line, the type icon, up to
	/// three special attributes and three base stats. For each value it compares the gear with what
	/// the player has in that gear type's slot.
	/// </summary>
	private void SetStats (GearDef gear)
	{
		ItemTitle_UILabel.text = gear.name;
		ItemTitle_UILabel.color = (gear.costType == 1) ? Colors.UIPurple : Colors.UIYellow;
		// The slot is found by casting the gear type to int. That slot's current gear decides
		// below whether differences or raw values are shown.
		GearDef currentGearForSlot = Game.PlayerM.CurPlayer.curGear[(int)gear.gearType];
		// legendaryLevelCount above 0 marks legendary gear. Only that gear shows the Next line,
		// and its bonuses are scaled by level.
		if (gear.legendaryLevelCount > 0)
		{
			labelNext_UILabel.gameObject.SetActive(true);
			if (gear.GetIsOwned())
			{
				List<int> legendaryGearLevels = Game.PlayerM.CurPlayer.legendaryGearLevels;
				int legendaryLevel = legendaryGearLevels[gear.id];
				// 10 is the level cap, matching UpgradeLegItem and HandleLegItemClick.
				if (legendaryLevel == 10)
				{
					labelNext_UILabel.color = GameDetails.GetColor(E.Colors.CautionYellow);
					labelNext_UILabel.text = "Item Is Maxed!";
				}
				else
				{
					labelNext_UILabel.color = Color.white;
					labelNext_UILabel.text = string.Format("[{0}]Next: [-] {1}", GameDetails.UIColors[3], gear.nextText);
				}
			}
			else
			{
				labelNext_UILabel.color = GameDetails.GetColor(E.Colors.DamageRed);
				labelNext_UILabel.text = "Found in Daily Dungeon";
			}
		}
		else
		{
			labelNext_UILabel.gameObject.SetActive(false);
		}
		string gearIconName = "icon_smallSword";
		if (gear.gearType == E.GearTypes.Armor)
		{
			gearIconName = "icon_smallArmor";
		}
		if (gear.gearType == E.GearTypes.Accessory)
		{
			labelMiniDesc_UILabel.gameObject.SetActive(true);
			labelMiniDesc_UILabel.text = gear.desc;
			gearIconName = "icon_smallAccessory";
		}
		else
		{
			labelMiniDesc_UILabel.gameObject.SetActive(false);
		}
		spriteIconType_UISprite.spriteName = gearIconName;
		// All three special slots are hidden first, so any slot past specialAttribs.Length stays
		// hidden.
		for (int i = 0; i < 3; i++)
		{
			UILabel lbl = labelSpecials[i];
			if (lbl)
			{
				lbl.gameObject.SetActive(false);
			}
			UISprite spr = spriteSpecials[i];
			if (spr)
			{
				spr.gameObject.SetActive(false);
			}
		}
		// specialAttribs may have at most three entries, because labelSpecials and spriteSpecials
		// hold three.
		for (int i = 0; i < gear.specialAttribs.Length; i++)
		{
			if (gear.legendaryLevelCount > 0)
			{
				bool shouldShowMystery = false;
				// For legendary gear, specials 0 and 1 show "???" until the item is owned, and
				// specials from index 2 on stay "???" until level 10.
				if (i > 1)
				{
					PlayerDef player = Game.PlayerM.CurPlayer;
					int legendaryLevel = player.legendaryGearLevels[gear.id];
					if (legendaryLevel != 10)
					{
						shouldShowMystery = true;
					}
				}
				else
				{
					shouldShowMystery = !gear.GetIsOwned();
				}
				if (shouldShowMystery)
				{
					labelSpecials[i].gameObject.SetActive(true);
					spriteSpecials[i].gameObject.SetActive(true);
					labelSpecials[i].text = "???";
					continue;
				}
			}
			bool isShowing = gear.specialAttribs[i] != E.Attribs.None;
			if (isShowing)
			{
				E.Attribs attrib = gear.specialAttribs[i];
				GearAttrib attribAmt;
				gear.attribsD.TryGetValue(attrib, out attribAmt);
				float displayValue = Game.UI.GetAttribDisplayValue(attrib, (float)attribAmt);
				// This branch runs when the slot is empty, holds different gear, or holds an
				// accessory. The else branch covers non-accessory gear that is already in its slot
				// and shows the plain bonus.
				if (currentGearForSlot == null || (currentGearForSlot != null && currentGearForSlot.id != gear.id || currentGearForSlot.gearType == E.GearTypes.Accessory))
				{
					string plusString;
					if (Game.GearM.IsGearEquipped(Game.GearM.GetGearByID(gear.id)))
					{
						labelSpecials[i].color = Color.white;
						// The plus sign is left out for attributes where lower is better and no
						// display clamp is set.
						if (Game.Data.attributes.attributeData[(int)attrib].displayClamp == null && Game.Data.attributes.attributeData[(int)attrib].isLowerBetter)
						{
							plusString = "";
						}
						else
						{
							plusString = "+";
						}
						float clampedValue = Game.UI.GetAttribDisplayValue(attrib, (float)attribAmt);
						if (gear.legendaryLevelCount > 0)
						{
							int legendaryLevel = Game.PlayerM.GetLegendaryGearLevel(gear.id);
							// A legendary bonus grows linearly with level. A displayed 20 at level
							// 3 gives 20 / 10 * 3 = 6.
							clampedValue = clampedValue / 10f * legendaryLevel;
						}
						labelSpecials[i].text = GameDetails.GetAttribText(attrib) + " " + plusString + clampedValue.ToString();
					}
					else
					{
						if (gear.legendaryLevelCount > 0)
						{
							int legendaryLevel = Game.PlayerM.GetLegendaryGearLevel(gear.id);
							float actualBonusForLevel = displayValue / 10f * legendaryLevel;
							labelSpecials[i].text = GameDetails.GetAttribText(attrib) + " +" + actualBonusForLevel.ToString();
						}
						else
						{
							// For unequipped normal gear, the difference from the current gear is
							// shown with a color tag. Which tag counts as better flips for
							// lower-is-better attributes. A zero difference shows just "-" after
							// the attribute name.
							float diff = Game.PlayerM.GetAttribDiff(attrib, gear, true);
							if (Game.Data.attributes.attributeData[(int)attrib].isLowerBetter && Game.Data.attributes.attributeData[(int)attrib].displayClamp == null)
							{
								plusString = ((diff < 0) ? "[4CFF4C]" : "[FF5454]+");
								plusString = ((diff == 0) ? "-" : plusString);
							}
							else
							{
								plusString = ((diff > 0) ? "[4CFF4C]+" : "[FF5454]");
								plusString = ((diff == 0) ? "-" : plusString);
							}
							labelSpecials[i].text = GameDetails.GetAttribText(attrib);
							labelSpecials[i].text += ((diff == 0) ? "-" : (" " + plusString + diff.ToString()));
						}
					}
				}
				else
				{
					float actualBonus;
					{
						actualBonus = displayValue;
						if (gear.legendaryLevelCount > 0)
						{
							int legendaryLevel = Game.PlayerM.GetLegendaryGearLevel(gear.id);
							actualBonus = actualBonus / 10f * legendaryLevel;
						}
					}
					// The bonus is rounded to a whole number, and only positive values get a plus
					// sign.
					string plusString = (actualBonus > 0) ? "+" : string.Empty;
					labelSpecials[i].text = GameDetails.GetAttribText(attrib) + " " + plusString + Mathf.RoundToInt(actualBonus).ToString();
				}
			}
			// A Mystery attribute still counts as showing, since it isn't None, but its text is
			// forced to "???".
			if (gear.specialAttribs[i] == E.Attribs.Mystery)
			{
				labelSpecials[i].text = "???";
			}
			labelSpecials[i].gameObject.SetActive(isShowing);
			spriteSpecials[i].gameObject.SetActive(isShowing);
		}
		// Rows are chosen by the gear type's integer value. Accessories never index these tables
		// because of the check inside the loop, and for them the stat labels are hidden.
		string[,] statStrings = new string[,] { { "DAM", "ATK", "RNG" }, { "DAM", "ATK", "RNG" }, { "DEF", "HP", "SPD" }, { string.Empty, string.Empty, string.Empty } };
		E.Attribs[,] statNums = new E.Attribs[,] { { E.Attribs.Damage, E.Attribs.AtkRate, E.Attribs.Range }, { E.Attribs.Damage, E.Attribs.AtkRate, E.Attribs.Range }, { E.Attribs.Defense, E.Attribs.MaxHP, E.Attribs.MoveSpeedMax } };
		for (int i = 0; i < 3; i++)
		{
			labelStats[i].gameObject.SetActive(gear.gearType != E.GearTypes.Accessory);
			labelValues[i].gameObject.SetActive(gear.gearType != E.GearTypes.Accessory);
			if (gear.gearType != E.GearTypes.Accessory)
			{
				labelStats[i].text = statStrings[(int)gear.gearType, i];
				float diff = Game.PlayerM.GetAttribDiff(statNums[(int)gear.gearType, i], gear, true);
				// With other gear in the slot, each base stat shows a signed difference. For
				// example, -3 becomes "-3" in DamageRed, 2 becomes "+2" in HealGreen, and 0
				// becomes " -" in white.
				if (currentGearForSlot != null && currentGearForSlot.id != gear.id)
				{
					labelValues[i].color = ((diff < 0) ? GameDetails.GetColor(E.Colors.DamageRed) : GameDetails.GetColor(E.Colors.HealGreen));
					labelValues[i].color = ((diff == 0) ? Color.white : labelValues[i].color);
					labelValues[i].text = ((diff < 0) ? ("-" + Mathf.Abs(diff).ToString()) : ("+" + Mathf.Abs(diff).ToString()));
					labelValues[i].text = ((diff == 0) ? " -" : labelValues[i].text);
				}
				else
				{
					// Otherwise the gear's own absolute value is shown, in green when the slot is
					// empty and white when this gear is the one in the slot.
					labelValues[i].color = ((currentGearForSlot == null) ? GameDetails.GetColor(E.Colors.HealGreen) : Color.white);
					E.Attribs realAttrib = statNums[(int)gear.gearType, i];
					GearAttrib realAttribAmt;
					gear.attribsD.TryGetValue(realAttrib, out realAttribAmt);
					labelValues[i].text = " " + Mathf.Abs(Game.UI.GetAttribDisplayValue(realAttrib, (float)realAttribAmt, false, gear)).ToString();
				}
			}
		}
	}
}
