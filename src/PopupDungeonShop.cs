/*
 * Runs the daily dungeon shop popup: four buyable items and three refill offers for HP, MP and one
 * use item. Initialize caches the child widgets and wires the buttons. SetContent must then be
 * given the DailyDungeonShop, whose buyState and refillState record what was already bought, so
 * reopening the popup restores the locked state. Selecting a slot updates the details panel, and
 * BuySelection charges gold, or epic coins for slot 3. A successful purchase locks every item
 * slot. Each refill slot charges once and then locks itself.
 */
using UnityEngine;
using System;

public class PopupDungeonShop : MonoBehaviour
{
    /// <summary>
    /// Slot index 3 is the epic-priced item; the other three are priced in gold.
    /// </summary>
    private const int kNumItems = 4;
    private const int kNumRefills = 3;
    static Color kColorNotSelected = new Color(0.5f, 0.5f, 0.5f, 1.0f);
    static Color kColorSelected = new Color(0f, 1f, 0f, 1f);
	private const int kCostPerHP = 1;
	private const int kCostPerMP = 1;

	UILabel lblItemName, lblItemDesc, lblItemCost;
	UILabel lblGold, lblEpic;

    UISprite[] sprShopItemIcons;
    UISprite[] sprShopItemBorders;
    UISprite sprIcon;

    GameObject btnBuyItem;

    /// <summary>
    /// -1 means nothing is selected yet; SetSelection treats -1 as slot 0 when it restores the
    /// previous border.
    /// </summary>
    int currentItemIndex = -1;

    /// <summary>
    /// Set by BoughtItem and never cleared here, so once an item is bought, later SetSelection
    /// calls return early.
    /// </summary>
    bool buyLocked;

    DailyDungeonShop shop;

    UILabel[] lblRefillCosts, lblRefillAmounts;
    UISprite[] sprUseItemCoins, sprUseItemLocks;

    UISprite sprUseItemIcon;

    public void Initialize()
    {
        Transform main = transform.Find("container");

        lblGold = main.GetChildLabel("labelGold");
		lblEpic = main.GetChildLabel("labelEpic");

        Transform shopHolder = main.Find("parentShop");
        sprIcon = shopHolder.GetChildSprite("spriteIcon");
        lblItemName = shopHolder.GetChildLabel("labelItemName");
        lblItemDesc = shopHolder.GetChildLabel("labelItemDesc");
        btnBuyItem = shopHolder.FindGO("buttonBuy");
        btnBuyItem.GetComponent<ButtonNGUI>().ClickCallback = BuySelection;
        btnBuyItem.FindGO("spriteLock").SetActive(false);
        lblItemCost = btnBuyItem.GetChildLabel("labelGold");

        Transform itemsHolder = shopHolder.Find("parentItems");
        sprShopItemIcons = new UISprite[kNumItems];
        sprShopItemBorders = new UISprite[kNumItems];

        for (int i = 0; i < kNumItems; i++)
        {
            Transform itemTransform = itemsHolder.Find("item" + i);
            sprShopItemIcons[i] = itemTransform.GetComponent<UISprite>();
            sprShopItemBorders[i] = itemTransform.GetChildSprite("spriteBorder"); //Gets the child frame so when we disable it we don't disable the parent item

            // Copies the loop variable so each delegate captures its own slot; capturing i
            // directly would share one variable, and every button would see its final value of 4.
            int index = i;

            ButtonNGUI buttonNGUI = itemTransform.GetComponent<ButtonNGUI>();
            buttonNGUI.ClickCallback = delegate { SetSelection(index); };
        }

        Transform refillHolder = main.Find("parentRefill");
        lblRefillAmounts = new UILabel[kNumRefills];
        lblRefillCosts = new UILabel[kNumRefills];
        sprUseItemCoins = new UISprite[kNumRefills];
        sprUseItemLocks = new UISprite[kNumRefills];

        // refill0 is HP, refill1 is MP and refill2 is the use item; code elsewhere relies on these
        // indices.
        for (int i = 0; i < kNumRefills; i++)
        {
            Transform refillTransform = refillHolder.Find("refill" + i);
            lblRefillAmounts[i] = refillTransform.GetChildLabel("labelRefill");
            Transform holderRefillButton = refillTransform.Find("buttonRefill");

            lblRefillCosts[i] = holderRefillButton.GetChildLabel("labelGold");
            sprUseItemCoins[i] = holderRefillButton.GetChildSprite("spriteCoin");
            sprUseItemLocks[i] = holderRefillButton.GetChildSprite("spriteLock");

            // Locks stay hidden until SetRefillLock marks a slot as used.
            sprUseItemLocks[i].gameObject.SetActive(false);

            // Only the use-item refill slot has an item icon.
            if (i == 2)
                sprUseItemIcon = refillTransform.GetChildSprite("spriteItem");
        }
    }

    private void Refill(int index, float amountToFill, int cost, UseItemDef item = null)
    {
        // The metric is reported before the currency check, so failed attempts are counted too.
        ServerManager.ReportMetricV2(E.MetricType.HubShopRefill.ToString(), 1);

        switch (index)
        {
            case 0:
                case 1:

                // HP and MP refills are always paid in epic coins.
                if (!Game.PlayerM.HasCurrency(E.Currency.Epic, cost))
                {
                    UIManager.ShowNotEnoughEpicPopup(UpdateCurrency);
                }
                else
                {
                    Game.PlayerM.DecreaseCurrency(E.Currency.Epic, cost);

                    if (index == 0)
                        Game.PlayerM.IncrementStamina(amountToFill);
                    else
                        Game.PlayerM.IncrementMana(amountToFill);

                    // Only the item refill writes to the shop state; reopened HP or MP slots are
                    // judged again by SetupRefill from the current values.
                    lblRefillAmounts[index].text = "Your " + (index == 0 ? "hp" : "mp") + " is full!";

                    SetRefillLock(index);
                }
                break;

            case 2:
                // A costType of 0 means the item is priced in gold; anything else means epic
                // coins.
                bool goldCurrency = item.costType == 0;

                if (!Game.PlayerM.HasCurrency(goldCurrency ? E.Currency.Gold : E.Currency.Epic, cost))
                {
                    UIManager.ShowNotEnoughCurrencyPopup(goldCurrency, UpdateCurrency);
                }
                else
                {
                    Game.PlayerM.DecreaseCurrency(goldCurrency ? E.Currency.Gold : E.Currency.Epic, cost);

                    // Adds the offered units straight to the player's owned count for that item
                    // id, truncating amountToFill to int.
                    Game.PlayerM.CurPlayer.ownedUseItems[item.id] += (int)amountToFill;
                    FilledItem(item);
                }
                break;
        }

        UpdateCurrency();
    }

    void FilledItem(UseItemDef item)
    {
        lblRefillAmounts[2].text = "Item refilled!";
        SetRefillLock(2);

        // Recording the item id lets SetupRefill restore the locked item refill when the popup is
        // reopened.
        shop.refillState = item.id;
    }

    void UpdateCurrency()
    {
        PlayerDef player = Game.PlayerM.CurPlayer;
        lblGold.text = player.CurrencyGold.ToString();
        lblEpic.text = player.CurrencyEpicCoins.ToString();
    }
    
    void BuySelection()
    {
        // Slot 3 is paid in epic coins and every other slot in gold, matching the currency sprite
        // SetSelection shows.
        bool goldCurrency = currentItemIndex != 3;

		int itemId = shop.itemIds[currentItemIndex];
		UseItemDef item = Game.UseItemM.GetItemById(itemId);

		bool haveCurrency  = Game.PlayerM.HasCurrency(goldCurrency ? E.Currency.Gold : E.Currency.Epic, item.cost);

		if (haveCurrency)
		{
			ServerManager.ReportMetricV2(((goldCurrency ? E.MetricType.HubShopBoughtGoldItem : E.MetricType.HubShopBoughtEpicItem)).ToString(), 1);

			Game.PlayerM.DecreaseCurrency(goldCurrency ? E.Currency.Gold : E.Currency.Epic, item.cost);

			Game.PlayerM.specialItemId = itemId;

			// Slots 0 and 1 are used at once and set the parameter to 0; slots 2 and 3 are not
			// used here and set it to 1.
			if (currentItemIndex == 0 || currentItemIndex == 1)
			{
				Game.UseItemM.UseItem(itemId);
				Game.PlayerM.specialItemParameter = 0;
			}
			else
			{
				Game.PlayerM.specialItemParameter = 1;
			}

			// Stores the bought slot so SetContent can restore the locked display.
			shop.buyState = currentItemIndex;
			BoughtItem(currentItemIndex);
		}
		else
		{
			UIManager.ShowNotEnoughCurrencyPopup(goldCurrency, UpdateCurrency);
		}

		UpdateCurrency();
    }

    /// <summary>
    /// Dims the buy button, swaps its price for a lock and disables its collider so it can't be
    /// clicked again, then blackens every icon except the bought one.
    /// </summary>
    void BoughtItem(int index)
    {
        UISprite sprite = btnBuyItem.GetComponent<UISprite>();
        DQUtils.DimSprite(sprite);
		lblItemCost.gameObject.SetActive(false);
        btnBuyItem.FindGO("spriteGold").SetActive(false);
        btnBuyItem.FindGO("spriteLock").SetActive(true);
		btnBuyItem.GetComponent<BoxCollider>().enabled = false;
        buyLocked = true;

        for (int i = 0; i < kNumItems; i++)
        {
            if (i != index)
                sprShopItemIcons[i].color = Color.black;
        }
    }

    void SetSelection(int index)
    {
        if (index == currentItemIndex)
            return;

        if (buyLocked)
            return;

        // On the first call, from SetContent with index 0, the previous slot is taken as 0: its
        // border is first set to the unselected colour, then straight away to the selected colour.
        if (currentItemIndex == -1)
            currentItemIndex = 0;

        bool epicSelected = index == 3;
        bool epicDeselected = currentItemIndex == 3;

		SetCurrencySprite(btnBuyItem.GetComponentInChild<UISprite>("spriteGold"), !epicSelected);

        // The epic slot gets a white frame while selected, so the green tint shows, and gets its
        // epic frame back in white when deselected.
        if (epicSelected)
            sprShopItemBorders[index].spriteName = "dailyLogin_frame_White";
        
        if (epicDeselected)
            sprShopItemBorders[currentItemIndex].spriteName = "dungeonHub_Frame_Epic";

        sprShopItemBorders[currentItemIndex].color = epicDeselected ? Color.white : kColorNotSelected;
        sprShopItemBorders[index].color = kColorSelected;

        currentItemIndex = index;

        UseItemDef[] defs = Game.UseItemM.useItemData.useItemData;
        int itemId = shop.itemIds[index];
        // Here the definition is found by using the item id as an array index, while BuySelection
        // looks it up through GetItemById.
        UseItemDef item = defs[itemId];

        lblItemName.text = item.name;
        lblItemDesc.text = item.desc;
        lblItemCost.text = item.cost.ToString();
        sprIcon.spriteName = "icon_smallOffhand";
    }

    void SetCurrencySprite(UISprite sprite, bool gold)
    {
        sprite.spriteName = gold ? "icon_coin" : "icon_epicCoin";
    }

    public void SetContent(DailyDungeonShop shop)
    {
        this.shop = shop;
        int[] items = shop.itemIds;

        for (int i = 0; i < kNumItems; i++)
        {
            int itemId = items[i];
            
            sprShopItemIcons[i].spriteName = "itemIcon_" + itemId;
        }

        // A buyState of -1 means nothing was bought yet; otherwise the bought slot is reselected
        // and locked again.
        if (shop.buyState == -1)
            SetSelection(0);
        else
        {
            SetSelection(shop.buyState);
            BoughtItem(shop.buyState);
        }

        UpdateCurrency();

        SetupRefill(0);
        SetupRefill(1);
        SetupRefill(2);
    }

    /// <summary>
    /// Shared by all instances and cleared on each use-item setup, so it only holds the current
    /// call's candidates.
    /// </summary>
    static System.Collections.Generic.List<int> nonCappedItems = new System.Collections.Generic.List<int>();

    void SetupRefill(int refillIndex)
    {
        if (refillIndex == 2)
        {
            UseItemDef[] defs = Game.UseItemM.useItemData.useItemData;

            // A refillState of -1 means the use item was not refilled in this shop yet.
            if (shop.refillState == -1)
            {
                nonCappedItems.Clear();

                foreach (int itemId in Game.PlayerM.CurPlayer.curUseItems)
                {
					// A -1 in the equipped list is an empty slot.
					if (itemId == -1)
						continue;

                    UseItemDef def = defs[itemId];

                    if (!def.isMaxed())
                        nonCappedItems.Add(itemId);
                }

                // When every equipped item is maxed, the icon and the whole refill button holder
                // are hidden.
                if (nonCappedItems.Count == 0)
                {
                    sprUseItemIcon.gameObject.SetActive(false);
                    lblRefillCosts[2].transform.parent.gameObject.SetActive(false);
                    lblRefillAmounts[2].text = "Your Items Are Full!";
                }
                else
                {
                    sprUseItemIcon.gameObject.SetActive(true);

                    PlayerDef player = Game.PlayerM.CurPlayer;

                    int playerBalance = player.CurrencyGold;
                    // The candidate is picked at random each time this runs, so reopening before
                    // refilling can offer a different item.
                    int itemId = nonCappedItems[UnityEngine.Random.Range(0, nonCappedItems.Count)];
                    UseItemDef itemToFill = defs[itemId];
                    // An item priced in premium coins is capped below by that balance, not gold.
                    if (itemToFill.costType != 0)
                        playerBalance = player.CurrencyEpicCoins;

                    float maxItemQuantity = Game.PlayerM.CurPlayer.staticAttribs[(int)E.Attribs.MaxUseItems];
                    // Units missing up to the player's cap; a cap of 5 with 3 held gives 2.
                    float toFill = maxItemQuantity - itemToFill.GetQuantity();


					int itemCost = itemToFill.cost;
					int maxCost = itemCost * (int)toFill;

					int realFillAmount;
					int realCost;

					// If the balance does not cover the full refill, the offer is as many units as
					// it buys. With 25 coins, a cost of 10 and 5 missing, maxCost is 50, so 2 units
					// are offered for 20. A balance below one unit's cost offers 0 units for 0.
					if (playerBalance < maxCost)
					{
						realFillAmount = playerBalance / itemToFill.cost;
						realCost = itemCost * realFillAmount;
					}
					else
					{
						realFillAmount = (int)toFill;
						realCost = maxCost;
					}


                    sprUseItemIcon.spriteName = "itemIcon_" + itemToFill.id;
					lblRefillAmounts[refillIndex].text = "Refill " + realFillAmount + "\n[FFC407]" + itemToFill.name + "[-]?";
					

					lblRefillCosts[refillIndex].text = realCost.ToString();
                    ButtonNGUI refillButton = lblRefillCosts[refillIndex].transform.parent.GetComponent<ButtonNGUI>();
                    refillButton.gameObject.SetActive(true);
					// The delegate captures the amount and cost computed now; Refill checks the
					// balance again when clicked.
					refillButton.ClickCallback = delegate { Refill(refillIndex, realFillAmount, realCost, itemToFill); };

                    SetCurrencySprite(sprUseItemCoins[refillIndex], itemToFill.costType == 0);
                }
            }
            else
            {
                // Restores an earlier item refill: shows that item's icon and locks the slot.
                UseItemDef itemToFill = defs[shop.refillState];
                FilledItem(itemToFill);
                sprUseItemIcon.spriteName = "itemIcon_" + itemToFill.id;
                SetRefillLock(2);
            }
        }
        else
        {
            float maxAmount;
            E.Attribs attrib;
            float currentAmount;
            string colorString;
            string hpmp;

            int costPerUnit;

            // HP compares stamina against MaxHP; MP compares magic against MaxMana.
            if (refillIndex == 0)
            {
                attrib = E.Attribs.MaxHP;
                currentAmount = Game.PlayerM.GetStamina();
                hpmp = "HP";
                costPerUnit = kCostPerHP;
                colorString = "[4CFF4C]";
            }
            else
            {
                attrib = E.Attribs.MaxMana;
                currentAmount = Game.PlayerM.GetMagic();
                hpmp = "MP";
                costPerUnit = kCostPerMP;
                colorString = "[14A7FF]";
            }

            maxAmount = Game.PlayerM.GetAttribValue(attrib, true, false);

            // Rounded to the nearest whole point; a maximum of 100 with 62.4 current gives 38
            // points at a cost of 38.
            int valueToFill = Mathf.RoundToInt(maxAmount - currentAmount);

            // A full bar locks the slot at once instead of offering a refill of 0.
            if (valueToFill == 0)
            {
                lblRefillAmounts[refillIndex].text = "Your " + hpmp + " is full!";
                SetRefillLock(refillIndex);
            }
            else
            {
                lblRefillAmounts[refillIndex].text = string.Format("Refill {0} {1} {2}[-]?", colorString, valueToFill, hpmp);

                ButtonNGUI refillButton = lblRefillCosts[refillIndex].transform.parent.GetComponent<ButtonNGUI>();
                refillButton.gameObject.SetActive(true);
                int cost = valueToFill * costPerUnit;
                lblRefillCosts[refillIndex].text = cost.ToString();
                refillButton.ClickCallback = delegate { Refill(refillIndex, valueToFill, cost); };
            }
        }
    }

    /// <summary>
    /// Marks a refill slot as used: dims its button, disables its collider, shows the lock and
    /// hides the coin and cost.
    /// </summary>
    void SetRefillLock(int index)
    {
        UISprite shadow = sprUseItemLocks[index].transform.parent.GetComponent<UISprite>();
        DQUtils.DimSprite(shadow);
        shadow.GetComponent<BoxCollider>().enabled = false;
        Utils.SetActive(sprUseItemLocks[index], true);
        Utils.SetActive(sprUseItemCoins[index], false);
        Utils.SetActive(lblRefillCosts[index], false);
    }
}
