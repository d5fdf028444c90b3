/*
 * Runs the usable-item shop popup. PopupItems filters the sorted item list, creates one
 * CmpShopItemIcon per entry in a grid and tracks which entry is selected. Selecting an icon passes
 * the item to CmpShopItemInfo, which fills the text and configures the buy button, three
 * equip-slot buttons and the refill button. Those buttons change player data through Game.UseItemM
 * and then call back into the popup to redraw icons and info. costType 1 means epic coins, -1
 * marks a special item that cannot be bought, and other values use gold; props[1] holds the price.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonBuyItem:ButtonNGUI
{
	UseItemDef item;
	UILabel labelButton;
	UISprite spriteGoldIcon;
	public override void Awake()
	{
		base.Awake();
		labelButton = transform.Find("labelCost").GetComponent<UILabel>();
		spriteGoldIcon = transform.Find("spriteGoldIcon").GetComponent<UISprite>();
	}

	public override void OnClick()
	{
		// Special items have no price, so clicks on their button do nothing.
		if(item.costType == -1)
		{
			return;
		}

		if(Game.PlayerM.GetHasEnoughCurrency((int)item.props[1],item.costType))
		{
			base.OnClick();

			Game.UseItemM.BoughtItem(item,true);
			Game.SoundM.Play2DSound(E.SoundList.UIPurchase,1,1);
			popup.UpdateItemInformation(item);
			Game.UI.StartCoroutine(DQUtils.ScaleBounce(popup.gridIcons[popup.selectedID].transform,.15f,.07f,.07f));
			// Bounces and flashes the grid icon at selectedID, which is the icon of the item just
			// bought while the selection matches this item.
			Game.UI.StartCoroutine(DQUtils.FlashWidgetAlpha(popup.gridIcons[popup.selectedID].transform.Find("spriteFlash").GetComponent<UISprite>(),PRESS_SCALE_AMOUNT));
			popup.SetEquippedIcons();
			// Rebuilds this button so the price colour and flash reflect the reduced balance.
			SetContents(item,popup);
		}
		else
		{
			// The flag is true for every cost type except epic coins, so it tells the popup which
			// currency is short.
			UIManager.ShowNotEnoughCurrencyPopup(item.costType != 1,null);
		}
	}

	PopupItems popup;
	public void SetContents(UseItemDef itemDef,PopupItems pop)
	{
		item = itemDef;
		popup = pop;
		labelButton.text = item.props[1].ToString();
		if(item.costType == -1)
		{
			labelButton.text = "SPECIAL";
			// The currency icon moves further left for the wider SPECIAL text, and its sprite is
			// cleared below, so no coin shows.
			spriteGoldIcon.transform.localPosition = new Vector3(-115,10);
		}
		else
		{
			spriteGoldIcon.transform.localPosition = new Vector3(-90,10);
		}

		labelButton.color = Game.PlayerM.GetHasEnoughCurrency((int)item.props[1],item.costType) ? Color.white : GameDetails.GetColor(E.Colors.DamageRed);
		spriteGoldIcon.spriteName = itemDef.costType == 1 ? "icon_epicCoin" : "icon_coin";
		if(item.costType == -1)
			spriteGoldIcon.spriteName = "";
		// The flash only runs when the price is strictly below the balance of the matching
		// currency.
		if(item.costType != -1) SetFlash(item.props[1]<(item.costType == 1 ? Game.PlayerM.CurPlayer.CurrencyEpicCoins : Game.PlayerM.CurPlayer.CurrencyGold));
	}
}

public class ButtonEquipItem:ButtonNGUI
{
	public int index;
	UILabel labelQty;
	UISprite buttonSprite;
	UISprite spriteSelect;
	[HideInInspector]
	public int contents = -1;
	UISprite spriteRemove;
	public override void Awake()
	{
		base.Awake();
		labelQty = transform.Find("labelQty").GetComponent<UILabel>();
		buttonSprite = GetComponent<UISprite>();
		spriteSelect = transform.Find("spriteSelect").GetComponent<UISprite>();
		spriteRemove = transform.Find("spriteRemove").GetComponent<UISprite>();
	}

	public override void OnClick()
	{
		base.OnClick();
		bool broke = false;
		// Only acts while a popup is bound and an item is selected; a slot that already holds the
		// selected item toggles it off.
		if(popup && popup.selectedID >= 0)
		{
			if(popup.selectedItem.id == Game.PlayerM.CurPlayer.curUseItems[index])
			{
				SetContents(-1,popup);
				Game.UseItemM.UnEquipItem(index);
				broke = true;
			}
			// Equips only when the selected item is in no slot yet, and only if this slot is empty
			// or holds a different item.
			if(!broke && Game.UseItemM.IsItemEquipped(popup.selectedItem.id) == -1)
			{
				if(contents == -1 || popup.selectedItem.id != Game.PlayerM.CurPlayer.curUseItems[index])
				{
					SetContents(popup.selectedItem.id,popup);
					Game.UseItemM.EquipItem(
						popup.selectedItem
						,index);
				}
				Game.SoundM.Play2DSound(E.SoundList.UIEquip,1,1);
			}
			// If the selected item sits in another slot, clicking this slot moves the selection to
			// this slot's own item.
			if(Game.UseItemM.IsItemEquipped(popup.selectedItem.id) != -1 && popup.selectedItem.id != contents)
			{
				popup.SetSelectedIcon(contents);
			}
			popup.SetEquippedIcons();
		}
		popup.UpdateRefill();
	}

	PopupItems popup;
	public void SetContents(int id,PopupItems pop = null)
	{
		contents = id;
		popup = pop;
		// Empty slots are highlighted and hoverable only below the ItemSlots attribute: with
		// ItemSlots 2, empty slots 0 and 1 show the add marker and slot 2 does not.
		spriteSelect.gameObject.SetActive(contents == -1 && index < Game.PlayerM.GetAttribValue(E.Attribs.ItemSlots));
		hasOver = contents == -1 && index < Game.PlayerM.GetAttribValue(E.Attribs.ItemSlots);
		if(contents == -1)
		{
			labelQty.text = "";
			SetButtonSprite("icon_add");
		}
		else
		{
			// Special items show a maximum of 1; other items use the MaxUseItems attribute, giving
			// text such as 3/5, drawn red when the quantity is 0.
			string maxQuantity = (Game.UseItemM.GetItemById(contents).costType == -1) ? "1" : Game.PlayerM.GetAttribValue(E.Attribs.MaxUseItems).ToString();
			labelQty.text = Game.UseItemM.GetItemById(contents).GetQuantity().ToString()+"/"+maxQuantity;
			labelQty.color = Game.UseItemM.GetItemById(contents).GetQuantity() != 0 ? Color.white : GameDetails.GetColor(E.Colors.DamageRed);
			SetButtonSprite("itemIcon_"+id.ToString());
		}
		if(pop != null)
			spriteRemove.gameObject.SetActive(popup.selectedItem.id == id);
	}
}
public class ButtonRefill:ButtonNGUI
{
	PopupItems popup;
	UILabel labelRefillCost;
	int refillCost;
	int refillCount;
	public override void Awake()
	{
		base.Awake();
		labelRefillCost = transform.Find("labelCost").GetComponent<UILabel>();
	}
	
	public override void OnClick()
	{
		base.OnClick();
		// The message uses the count and cost cached by the last SetContents. The refill itself
		// runs only through the Refill callback once the confirmation is accepted.
		Game.PopupM.CreateConfirmation(new object[]{"Confirm","Do you want to refill "+refillCount+" items for "+refillCost+"?"},false,Refill);
		popup.UpdateItemInformation(popup.selectedItem);
	}
	public void SetContents(PopupItems pop)
	{
		popup = pop;
		// GetRefillGoldCost returns the cost at index 0 and the item count at index 1.
		var costAndCount = Game.UseItemM.GetRefillGoldCost();
		refillCost = costAndCount[0];
		refillCount = costAndCount[1];
		labelRefillCost.text = refillCost.ToString();
	}

	void Refill()
	{
		Game.UseItemM.Refill();
		popup.UpdateItemInformation(popup.selectedItem);
	}
}

public class ButtonSelectItem:ButtonNGUI
{
	CmpShopItemIcon cmpItem;
	public override void Awake()
	{
		base.Awake();
		cmpItem = transform.parent.GetComponent<CmpShopItemIcon>();
	}
	
	/// <summary>
	/// SetGear must have run first, as CmpShopItemIcon.SetContents does, so thisItem and
	/// parentPopup are set. The info panel is filled for this item, then the grid selection moves
	/// to the icon's id.
	/// </summary>
	public override void OnClick()
	{
		base.OnClick();
		parentPopup.UpdateItemInformation(thisItem);
		parentPopup.SetSelectedIcon(cmpItem.id);
	}

	UseItemDef thisItem;
	PopupItems parentPopup;
	public void SetGear(UseItemDef item,PopupItems popup)
	{
		thisItem = item;
		parentPopup = popup;
	}
}

public class CmpShopItemIcon:MonoBehaviour
{
	UISprite spriteGearIcon;
	UISprite spriteLock;
	UISprite spriteSelected;
	UISprite buttonSelect;
	UISprite spriteEquipped;
	UILabel labelQty;
	UILabel labelX;
	[HideInInspector]
	public int id = -1;
	void Awake()
	{
		spriteGearIcon = transform.Find("spriteGearIcon").GetComponent<UISprite>();
		spriteLock = transform.Find("spriteLock").GetComponent<UISprite>();
		buttonSelect = transform.Find("buttonSelect").GetComponent<UISprite>();
		spriteSelected = transform.Find("spriteSelected").GetComponent<UISprite>();
		spriteEquipped = transform.Find("spriteEquipped").GetComponent<UISprite>();
		labelQty = transform.Find("labelQty").GetComponent<UILabel>();
		labelX = labelQty.transform.Find("labelX").GetComponent<UILabel>();
	}

	public void SetContents(UseItemDef item,PopupItems popup)
	{
		id = item.id;
		spriteGearIcon.spriteName = "itemIcon_"+item.id.ToString();
		spriteEquipped.gameObject.SetActive(Game.UseItemM.IsItemEquipped(item.id) != -1);
		buttonSelect.GetComponent<ButtonSelectItem>().SetGear(item,popup);
		spriteLock.spriteName = item.costType == 1 ? "icon_lock_purple":"icon_lock";
		// The lock only appears on epic-coin items, and only while key item 2 has status 0.
		spriteLock.gameObject.SetActive(item.costType == 1 && Game.KeyItemM.GetKeyItemStatus(2) == 0);
		labelQty.gameObject.SetActive(item.GetQuantity() > 0);
		// The count label is hidden at zero. A maxed item shows a red max! text with the x prefix
		// cleared; otherwise it shows the count after an x.
		labelQty.text = item.isMaxed() ? "[FF5454]max!" : item.GetQuantity().ToString();
		labelX.text = item.isMaxed() ? "" : "x";
	}
	public void SetSelect(bool on = false)
	{
		spriteSelected.gameObject.SetActive(on);
	}
	public void SetEquipped(bool equipped = false)
	{
		spriteEquipped.gameObject.SetActive(equipped);
	}

}

public class CmpShopItemInfo:MonoBehaviour
{
	UILabel labelName;
	UILabel labelDesc;
	UILabel labelRequirement;
	UILabel labelQuantity;
	UILabel labelButton;
	UILabel labelSoldOut;
	ButtonBuyItem buttonBuy;
	UISprite[] spriteEquippedItems = new UISprite[3];
	ButtonEquipItem[] buttonEquipItems = new ButtonEquipItem[3];
	ButtonRefill buttonRefill;
	void Awake()
	{
		labelName = transform.Find("labelName").GetComponent<UILabel>();
		labelDesc = transform.Find("labelDesc").GetComponent<UILabel>();
		labelRequirement = transform.Find("labelRequires").GetComponent<UILabel>();
		labelQuantity = transform.Find("labelQuantity").GetComponent<UILabel>();
		labelButton = transform.Find("buttonBuy").Find("labelCost").GetComponent<UILabel>();
		labelSoldOut = transform.Find("labelSoldOut").GetComponent<UILabel>();
		for(int i = 0; i < spriteEquippedItems.Length; i ++)
		{
			// Each slot object buttonItem0 to buttonItem2 carries both the sprite and the
			// ButtonEquipItem, and its lock child is hidden at start.
			spriteEquippedItems[i] = transform.Find("containerEquippedItems").Find("buttonItem"+i.ToString()).GetComponent<UISprite>();
			buttonEquipItems[i] = transform.Find("containerEquippedItems").Find("buttonItem"+i.ToString()).GetComponent<ButtonEquipItem>();
		}
		for(int i = 0; i < 3; i ++)
		{
			buttonEquipItems[i].transform.Find("spriteLock").gameObject.SetActive(false);
		}
		buttonBuy = transform.Find("buttonBuy").GetComponent<ButtonBuyItem>();
		buttonRefill = transform.Find("containerEquippedItems").transform.Find("buttonRefill").GetComponent<ButtonRefill>();
	}

	PopupItems popup;
	public void SetContents(UseItemDef item,PopupItems pop)
	{
		popup = pop;
		labelSoldOut.gameObject.SetActive(false);

		labelName.text = item.name;
		labelName.color = item.costType == 1 ? Utils.HexToColor(GameDetails.UIColors[5]):Utils.HexToColor(GameDetails.UIColors[3]);
		labelDesc.text = Game.UseItemM.GetItemDesc(item.id);
		string maxQuantity = (item.costType == -1) ? "1" : Game.PlayerM.CurPlayer.staticAttribs[(int)E.Attribs.MaxUseItems].ToString();
		// The owned count is read straight from ownedUseItems by item id, and the maximum follows
		// the same special-item rule as the equip slots.
		labelQuantity.text = "QTY " + Game.PlayerM.CurPlayer.ownedUseItems[item.id]+"/"+maxQuantity;
		labelQuantity.color = item.isMaxed() ? GameDetails.GetColor(E.Colors.DamageRed):Color.white;
		buttonBuy.SetContents(item,popup);
		buttonBuy.gameObject.SetActive(!item.isMaxed());
		for(int i = 0; i < spriteEquippedItems.Length; i ++)
		{
			buttonEquipItems[i].SetContents(Game.PlayerM.CurPlayer.curUseItems[i],popup);
		}
		
		buttonRefill.SetContents(popup);
		labelRequirement.gameObject.SetActive(!item.GetIsUnlocked());
		// This overrides the earlier buy-button state: the button shows only for unlocked items
		// that are not maxed.
		buttonBuy.gameObject.SetActive(item.GetIsUnlocked() && !item.isMaxed());
		// Reads the buy-button state set just above, so sold out appears for unlocked items whose
		// buy button was hidden, which means they are maxed.
		labelSoldOut.gameObject.SetActive(!buttonBuy.isActiveAndEnabled && item.GetIsUnlocked());
	}
	public void UpdateRefill()
	{
		bool bEquip = false;
		for(int i = 0; i < Game.PlayerM.CurPlayer.curUseItems.Length; i ++)
		{
			if(Game.PlayerM.CurPlayer.curUseItems[i] != -1)
			{
				UseItemDef def = Game.UseItemM.GetItemById(Game.PlayerM.CurPlayer.curUseItems[i]);
				// Any equipped epic-coin or special item hides the refill button for all slots. It
				// also stays hidden when the gold refill cost is 0.
				if(def.costType == 1 || def.costType == -1)
				{
					bEquip = true;
					break;
				}
			}
		}
		buttonRefill.SetContents(popup);
		buttonRefill.gameObject.SetActive(!bEquip && Game.UseItemM.GetRefillGoldCost()[0] > 0);
	}
}

public class PopupItems:NGUIPopup
{
	ButtonNGUI buttonBuffsTab;
	ButtonNGUI buttonItemsTab;

	UISprite buttonBuffsTabFrame;
	UISprite buttonBuffsTabIcon;
	UISprite buttonItemsTabFrame;
	UISprite buttonItemsTabIcon;
	UILabel labelGold;
	UISprite spriteGoldIcon;
	UIGrid grid;
	UIWidget ItemsTab;
	UIWidget BuffsTab;
	CmpShopItemInfo cmpShopItemInfo;
	UIScrollView scrollView;
	public List<GameObject> gridIcons = new List<GameObject>();
	public int selectedID;

	public UseItemDef selectedItem;
	public override void Awake()
	{
		base.Awake();
		finalSortedList = new List<UseItemDef>();
		labelGold = transform.Find("ItemsTab").Find("spriteGoldIcon").transform.Find("labelGold").GetComponent<UILabel>();
		grid = transform.Find("ItemsTab").Find("containerGear").Find("panelGrid").GetComponent<UIGrid>();
		cmpShopItemInfo = transform.Find("ItemsTab").Find("containerInfo").Find("cmpShopItemInfo").GetComponent<CmpShopItemInfo>();
		spriteGoldIcon = transform.Find("ItemsTab").Find("spriteGoldIcon").GetComponent<UISprite>();
		scrollView = transform.Find("ItemsTab").Find("containerGear").GetComponent<UIScrollView>();
		buttonBuffsTab = transform.Find("buttonBuffsTab").GetComponent<ButtonNGUI>();
		buttonItemsTab = transform.Find("buttonItemsTab").GetComponent<ButtonNGUI>();
		ItemsTab = transform.Find("ItemsTab").GetComponent<UIWidget>();
		BuffsTab = transform.Find("BuffsTab").GetComponent<UIWidget>();
		buttonBuffsTabFrame = buttonBuffsTab.GetComponent<UISprite>();
		buttonItemsTabFrame = buttonItemsTab.GetComponent<UISprite>();
		buttonBuffsTabIcon = buttonBuffsTab.transform.Find("spriteIcon").GetComponent<UISprite>();
		buttonItemsTabIcon = buttonItemsTab.transform.Find("spriteIcon").GetComponent<UISprite>();
		buttonBuffsTab.ClickCallback = SetTabBuffs;
		buttonItemsTab.ClickCallback = SetTabItems;
		SetTabItems();
	}
	
	void SetTabItems()
	{
		BuffsTab.gameObject.SetActive(false);
		ItemsTab.gameObject.SetActive(true);
		buttonBuffsTabFrame.spriteName = "frame_tab";
		buttonItemsTabFrame.spriteName = "frame_tab_active";
		buttonBuffsTabIcon.spriteName = "tabiconBuff";
		buttonItemsTabIcon.spriteName = "tabiconItem_active";
	}
	void SetTabBuffs()
	{
		ItemsTab.gameObject.SetActive(false);
		BuffsTab.gameObject.SetActive(true);
		buttonBuffsTabFrame.spriteName = "frame_tab_active";
		buttonItemsTabFrame.spriteName = "frame_tab";
		buttonBuffsTabIcon.spriteName = "tabiconBuff_active";
		buttonItemsTabIcon.spriteName = "tabiconItem";

		if(!SaveDataManager.SaveData.sawBuffShop)
		{
			PopupManager.ShowSquire("Welcome to the new Boost Shop! First one is on the house!");
		}
	}

	public override void Start()
	{
		base.Start();
		labelGold.text = Game.PlayerM.CurPlayer.CurrencyGold.ToString();
		Init();
	}

	List<UseItemDef> finalSortedList;
	/// <summary>
	/// Special items the player holds none of are skipped. The list needs at least one entry,
	/// because the first one becomes the selection.
	/// </summary>
	public void Init()
	{
		finalSortedList = new List<UseItemDef>();
		for(int i = 0; i < Game.UseItemM.useItemData.sortedItems.Count; i ++)
		{
			UseItemDef def = Game.UseItemM.useItemData.sortedItems[i];
			if(def.costType == -1 && Game.UseItemM.GetItemQuantity(def.id) < 1)
				continue;

			finalSortedList.Add(def);
		}
		selectedItem = finalSortedList[0];
		Populate(finalSortedList);
		SetSelectedIcon(selectedItem.id);
		UpdateItemInformation(selectedItem);
		grid.Reposition();
	}

	public void UpdateItemInformation(UseItemDef item)
	{
		cmpShopItemInfo.SetContents(item,this);
		UpdateSelected();
		UpdateRefill();
		// The balance label and icon switch to epic coins or gold to match the shown item's
		// currency.
		int balance = (item.costType == 1 ? Game.PlayerM.CurPlayer.CurrencyEpicCoins : Game.PlayerM.CurPlayer.CurrencyGold);
		string currencyIcon = (item.costType == 1 ? "icon_epicCoin" : "icon_coin");
		spriteGoldIcon.spriteName = currencyIcon;
		labelGold.text = balance.ToString();
	}
	void Populate(List<UseItemDef> items = null)
	{
		ClearList();
		if(items != null)
		{
			for(int i = 0; i < items.Count; i ++)
			{
				// Icons are added in list order, so gridIcons[i] always pairs with
				// finalSortedList[i]; selectedID relies on this.
				GameObject prefabIcon = NGUITools.AddChild(grid.transform.gameObject,Resources.Load("UI/Cmps/cmpShopItemIcon") as GameObject);
				prefabIcon.GetComponent<CmpShopItemIcon>().SetContents(items[i],GetComponent<PopupItems>());
				gridIcons.Add(prefabIcon.gameObject);
			}
			grid.repositionNow = true;
			grid.Reposition();
			scrollView.ResetPosition();
		}
	}

	public void UpdateSelected()
	{
		// Redraws only the selected grid icon, so its quantity and equipped state follow a
		// purchase or equip.
		gridIcons[selectedID].GetComponent<CmpShopItemIcon>().SetContents(selectedItem,GetComponent<PopupItems>());
	}
	public void SetSelectedIcon(int id)
	{
		// Every icon is deselected except the one whose id matches. If no id matches, selectedID
		// keeps its old value, and selectedItem is then reread from finalSortedList at that index.
		for(int i = 0; i < gridIcons.Count; i ++)
		{
			CmpShopItemIcon cmp = gridIcons[i].GetComponent<CmpShopItemIcon>();
			if(cmp.id == id)
			{
				cmp.SetSelect(true);
				selectedID = i;
			}
			else
			{
				cmp.SetSelect(false);
			}
		}
		selectedItem = finalSortedList[selectedID];
		UpdateItemInformation(selectedItem);

	}
	public void SetEquippedIcons()
	{
		for(int i = 0; i < gridIcons.Count; i ++)
		{
			CmpShopItemIcon cmp = gridIcons[i].GetComponent<CmpShopItemIcon>();
			cmp.SetEquipped (Game.UseItemM.IsItemEquipped(cmp.id) != -1);
		}
	}
	public void ClearList()
	{
		if(gridIcons.Count > 0)
		{
			for(int i = 0; i < gridIcons.Count; i ++)
			{
				// Unity's Destroy takes effect at the end of the frame, so the new, empty list is
				// what later code sees.
				Destroy(gridIcons[i]);
			}
		}
		gridIcons = new List<GameObject>();
	}
	public void UpdateRefill()
	{
		cmpShopItemInfo.UpdateRefill();
	}
}
