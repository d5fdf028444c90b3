/*
 * The store's product table and what granting a product does. StoreItems is built once by Item and
 * Permanent, and each entry's id equals its index, so lookups by id index the array directly. When
 * the store reports a paid product id, HandlePurchaseSucceded finds the entry by bundleName and
 * grants a bundle through BundleManager if the item has one. Otherwise it grants the currency
 * amount, raised by any active server sale, or the permanent's settings flag, then saves player
 * data and releases the premium shop. The sale is read from Game.ServerSettings.ActiveSale on
 * every call, never cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store items (bundleName is the store's product id), what they cost on sale, and what a
/// purchase grants: once, and only when the store says it succeeded.
/// </summary>
public class StoreItemManager
{
    /// <summary>
    /// Ids run 0 to 18 in order, matching the array index. bundleName is the product id each entry
    /// is registered under with the store (UnityServices.Init) and matched by in
    /// HandlePurchaseSucceded. Entries 15 to 18 are Permanents with keyItemId -1, so IsMaxed stays
    /// false for them and no GrantPermanent case matches them.
    /// </summary>
    public static readonly StoreItemDef[] StoreItems = new StoreItemDef[]
    {
        Item(0, "Pile of Gold", StorePurchaseType.Gold, 5000, "gold_1", "icon_storeGold"),
        Item(1, "Sack of Gold", StorePurchaseType.Gold, 15000, "gold_2", "icon_storeGold"),
        Item(2, "Chest of Gold", StorePurchaseType.Gold, 40000, "gold_3", "icon_storeGold"),
        Item(3, "Vault of Gold", StorePurchaseType.Gold, 100000, "gold_4", "icon_storeGold"),
        Item(4, "Handful of Epic Coins", StorePurchaseType.EpicCoins, 50, "epic_1", "icon_storeEpic"),
        Item(5, "Pouch of Epic Coins", StorePurchaseType.EpicCoins, 150, "epic_2", "icon_storeEpic"),
        Item(6, "Sack of Epic Coins", StorePurchaseType.EpicCoins, 400, "epic_3", "icon_storeEpic"),
        Item(7, "Chest of Epic Coins", StorePurchaseType.EpicCoins, 1000, "epic_4", "icon_storeEpic"),
        Item(8, "Pet Orbs", StorePurchaseType.PetOrbs, 10, "orbs_1", "icon_storeOrbs"),
        Item(9, "Bag of Pet Orbs", StorePurchaseType.PetOrbs, 30, "orbs_2", "icon_storeOrbs"),
        Item(10, "Challenge Tickets", StorePurchaseType.Tickets, 5, "tickets_1", "icon_storeTickets"),
        Item(11, "Stack of Challenge Tickets", StorePurchaseType.Tickets, 15, "tickets_2", "icon_storeTickets"),
        Permanent(12, "Double XP", "Earn twice the XP on every run, for good.", 4, "permanent_doublexp", "icon_storeDoubleXP"),
        Permanent(13, "Remove Ads", "No more ads between runs, for good.", 5, "permanent_removeads", "icon_storeRemoveAds"),
        Permanent(14, "Epic Coin Doubler", "Every Epic Coin found counts twice, for good.", 10, "permanent_epicdoubler", "icon_storeEpicDoubler"),
        Permanent(15, "Adventurer's Bundle", "Items, gear and gold for the road.", -1, "bundle_main", "icon_storeBundle"),
        Permanent(16, "Starter Bundle", "A first boost.", -1, "bundle_starter_1", "icon_storeBundle"),
        Permanent(17, "Starter Bundle II", "A bigger boost.", -1, "bundle_starter_2", "icon_storeBundle"),
        Permanent(18, "Starter Bundle III", "The biggest boost.", -1, "bundle_starter_3", "icon_storeBundle"),
    };

    /// <summary>
    /// Descriptions stay empty; value is the currency amount granted before any sale bonus.
    /// </summary>
    static StoreItemDef Item(int id, string name, StorePurchaseType type, int value, string bundleName, string iconName)
    {
        StoreItemDef def = new StoreItemDef();
        def.id = id;
        def.name = name;
        def.desc = string.Empty;
        def.purchasedDesc = string.Empty;
        def.type = type;
        def.value = value;
        def.bundleName = bundleName;
        def.iconName = iconName;
        return def;
    }

    /// <summary>
    /// A permanent has value 0 and shows the same desc before and after purchase; keyItemId chooses
    /// which flag GrantPermanent sets.
    /// </summary>
    static StoreItemDef Permanent(int id, string name, string desc, int keyItemId, string bundleName, string iconName)
    {
        StoreItemDef def = Item(id, name, StorePurchaseType.Permanents, 0, bundleName, iconName);
        def.desc = desc;
        def.purchasedDesc = desc;
        def.keyItemId = keyItemId;
        return def;
    }

    public StoreItemDef GetDefById(int id)
    {
        // id is used directly as the index, so it must be 0 to 18, or an IndexOutOfRangeException
        // is thrown.
        return StoreItems[id];
    }

    public bool GetIsOnSale(int id)
    {
        GameSale sale = Game.ServerSettings.ActiveSale;
        // With no active sale nothing is on sale; otherwise an item is on sale when its id is in
        // the sale's ItemIds.
        return sale != null && Array.IndexOf(sale.ItemIds, id) >= 0;
    }

    /// <summary>
    /// The amount the item gives: its value, plus the sale's share of it while it is on sale
    /// (Amount 0.25 gives a quarter more).
    /// </summary>
    public int GetSaleAmount(int id)
    {
        // For example, Handful of Epic Coins (50) at Amount 0.25 gives 50 * 0.25 = 12.5, which
        // Mathf.RoundToInt rounds to the even 12, so 62 are granted.
        int value = StoreItems[id].value;
        if (GetIsOnSale(id))
            value += Mathf.RoundToInt(value * Game.ServerSettings.ActiveSale.Amount);
        return value;
    }

    public string GetSaleTimeLeft()
    {
        GameSale sale = Game.ServerSettings.ActiveSale;
        if (sale == null)
            return string.Empty;
        // EndTime is parsed with the invariant culture and adjusted to UTC so the subtraction
        // below compares two UTC times; a malformed string makes DateTime.Parse throw.
        DateTime end = DateTime.Parse(sale.EndTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
        return Game.TimeLeftString(end - Game.Server.GetServerTimeUTC());
    }

    /// <summary>
    /// Grants the store item with this product id: a bundle's contents, a permanent's purchase
    /// flag and key item, or the (sale) amount of the currency. Then saves.
    /// </summary>
    public void HandlePurchaseSucceded(string productId)
    {
        // Array.Find returns the first entry whose bundleName equals the product id; every
        // bundleName in the table is distinct.
        StoreItemDef def = Array.Find(StoreItems, item => item.bundleName == productId);
        Debug.Log("[Store] Bought " + def.name);
        // Items with a bundle take this branch only, skipping the analytics event and the type
        // switch.
        BundleDef bundle = BundleManager.GetBundleOfStoreItem(def.id);
        if (bundle != null)
        {
            BundleManager.GrantBundle(bundle);
            ButtonBundleBuy.PurchaseSucceeded(productId);
        }
        else
        {
            // A premium shop item: its success is counted here, only when the store reports it paid.
            UnityEngine.Analytics.Analytics.CustomEvent("IAP Purchase Succeeded - " + def.name, new Dictionary<string, object> { { "IAP " + def.name + " was purchsed", true } });
            // Each currency goes through GetSaleAmount, so the bonus depends on the sale active
            // when the store reports success, not when the purchase began.
            switch (def.type)
            {
                case StorePurchaseType.Gold:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Gold, GetSaleAmount(def.id));
                    break;
                case StorePurchaseType.EpicCoins:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Epic, GetSaleAmount(def.id));
                    break;
                case StorePurchaseType.Tickets:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, GetSaleAmount(def.id));
                    break;
                case StorePurchaseType.PetOrbs:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Orbs, GetSaleAmount(def.id));
                    break;
                case StorePurchaseType.Permanents:
                    GrantPermanent(def.keyItemId);
                    break;
            }
        }
        // Runs after either branch, so bundle contents and currency are stored right after they
        // are granted.
        SaveDataManager.SavePlayerData();
        ReleaseShop();
    }

    static void GrantPermanent(int keyItemId)
    {
        // Only key items 4, 5 and 10 set a flag; any other id sets none, but settings are still
        // saved and Game.CheckKeyItems still runs.
        switch (keyItemId)
        {
            case 4:
                SaveDataManager.Settings.purchaseDoubleXP = true;
                break;
            case 5:
                SaveDataManager.Settings.purchaseRemovedAds = true;
                break;
            case 10:
                SaveDataManager.Settings.purchaseEpicCoinDoubler = true;
                break;
        }
        SaveDataManager.SaveSettings();
        Game.CheckKeyItems();
    }

    /// <summary>
    /// Nothing is granted; the premium shop takes taps again.
    /// </summary>
    public void HandlePurchaseFailed(string productId)
    {
        // The shop is released here as after a success, so a cancelled or failed purchase doesn't
        // leave the click shield up.
        Debug.Log("[Store] Purchase of " + productId + " not made");
        ReleaseShop();
    }

    static void ReleaseShop()
    {
        // Only if the premium shop popup exists: its click shield is lowered and its items are
        // refreshed.
        if (PopupPremiumShop.Instance != null)
        {
            PopupPremiumShop.Instance.SetClickShield(false);
            PopupPremiumShop.Instance.RefreshItems();
        }
    }
}
