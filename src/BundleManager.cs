using System;
using UnityEngine;

/// <summary>
/// The bundle offers: the starter bundles (PopupBundlesOffer) and the bundle offered to a player
/// after a run (CurrentBundle). A bundle is bought through its store item, once per device.
/// </summary>
public static class BundleManager
{
    /// <summary>
    /// The parts of an offer card SetBundleUI fills, and what runs once its bundle is bought.
    /// </summary>
    public class BundleUIRefs
    {
        public UILabel title;
        public Transform goldParent;
        public Transform epicParent;
        public UILabel goldLabel;
        public UILabel epicLabel;
        public UILabel buyLabel;
        public UIGrid itemGrid;
        public ButtonBundleBuy buyButton;
        public Action onPurchase;

        public BundleUIRefs(UILabel title, Transform goldParent, Transform epicParent, UILabel goldLabel, UILabel epicLabel, UILabel buyLabel, UIGrid itemGrid, ButtonBundleBuy buyButton, Action onPurchase)
        {
            this.title = title;
            this.goldParent = goldParent;
            this.epicParent = epicParent;
            this.goldLabel = goldLabel;
            this.epicLabel = epicLabel;
            this.buyLabel = buyLabel;
            this.itemGrid = itemGrid;
            this.buyButton = buyButton;
            this.onPurchase = onPurchase;
        }
    }

    static BundleDef[] Bundles;

    /// <summary>
    /// The bundle table, with the bundles bought on this device marked.
    /// </summary>
    public static void Init()
    {
        Bundles = new BundleDef[]
        {
            Bundle(0, LocalBundleType.Main, "Adventurer's Bundle", "A merchant passing through has packed everything a hero needs for the road.", 15, new int[] { 0, 2 }, new int[] { 5, 5 }, new int[] { 1 }, 10000, 50, 20),
            Bundle(1, LocalBundleType.StarterBundle, "Starter Bundle", "A first boost for a new hero.", 16, new int[] { 0 }, new int[] { 3 }, new int[0], 2500, 0, 5),
            Bundle(2, LocalBundleType.StarterBundleII, "Starter Bundle II", "More potions and gold.", 17, new int[] { 0, 2 }, new int[] { 5, 5 }, new int[0], 10000, 25, 10),
            Bundle(3, LocalBundleType.StarterBundleIII, "Starter Bundle III", "The best start a hero can buy.", 18, new int[] { 0, 2 }, new int[] { 10, 10 }, new int[] { 1 }, 25000, 100, 20),
        };
        foreach (BundleDef bundle in Bundles)
            bundle.Purchased = SaveDataManager.Settings.purchasedBundles.Contains(bundle.id);
    }

    static BundleDef Bundle(int id, LocalBundleType type, string name, string desc, int storeItemId, int[] useItemIds, int[] useItemAmounts, int[] gearIds, int gold, int epicCoins, int value)
    {
        BundleDef def = new BundleDef();
        def.id = id;
        def.localType = type;
        def.name = name;
        def.desc = desc;
        def.storeItemId = storeItemId;
        def.UseItemIds = useItemIds;
        def.UseItemAmounts = useItemAmounts;
        def.GearUnlockIds = gearIds;
        def.gold = gold;
        def.epicCoins = epicCoins;
        def.value = value;
        return def;
    }

    public static BundleDef CurrentBundle
    {
        get { return Game.PlayerM.CurPlayer.bundleOffer; }
    }

    /// <summary>
    /// After a run, a player without an offer is offered the first main bundle not bought yet.
    /// </summary>
    public static void TryToApplyABundle()
    {
        PlayerDef player = Game.PlayerM.CurPlayer;
        if (player.bundleOffer == null)
            player.bundleOffer = Array.Find(Bundles, b => b.localType == LocalBundleType.Main && !b.Purchased);
    }

    /// <summary>
    /// A bought bundle is no longer offered.
    /// </summary>
    public static void BundlesCheck(ref BundleDef offer)
    {
        if (offer != null && SaveDataManager.Settings.purchasedBundles.Contains(offer.id))
            offer = null;
    }

    public static BundleDef GetBundleIfNotBought(LocalBundleType type)
    {
        return Array.Find(Bundles, b => b.localType == type && !b.Purchased);
    }

    public static BundleDef GetBundleOfStoreItem(int storeItemId)
    {
        return Array.Find(Bundles, b => b.storeItemId == storeItemId);
    }

    /// <summary>
    /// Gives the bundle's items, gear and currencies, and marks it bought on this device.
    /// </summary>
    public static void GrantBundle(BundleDef bundle)
    {
        for (int i = 0; i < bundle.UseItemIds.Length; i++)
            Game.UseItemM.BoughtItem(Game.UseItemM.GetItemById(bundle.UseItemIds[i]), false, bundle.UseItemAmounts[i]);
        foreach (int gearId in bundle.GearUnlockIds)
            Game.GearM.BoughtGear(Game.GearM.GetGearByID(gearId), false);
        Game.PlayerM.IncreaseCurrency(E.Currency.Gold, bundle.gold);
        Game.PlayerM.IncreaseCurrency(E.Currency.Epic, bundle.epicCoins);
        Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, bundle.challengeTickets);
        Game.PlayerM.IncreaseCurrency(E.Currency.Orbs, bundle.petOrbs);
        Game.PlayerM.IncreaseCurrency(E.Currency.Perks, bundle.perkPoints);
        bundle.Purchased = true;
        SaveDataManager.Settings.purchasedBundles.Add(bundle.id);
        SaveDataManager.SaveSettings();
    }

    /// <summary>
    /// Fills an offer card: title, gold and Epic amounts, one item per use item and gear, and the
    /// buy button with the store's price (or "$N.CNT" when the store can't sell).
    /// </summary>
    public static void SetBundleUI(BundleUIRefs refs, BundleDef def, CmpBundleItem itemPrefab)
    {
        refs.title.text = def.name;
        refs.goldLabel.text = def.gold.ToString("n0");
        refs.goldParent.gameObject.SetActive(def.gold > 0);
        refs.epicLabel.text = def.epicCoins.ToString("n0");
        refs.epicParent.gameObject.SetActive(def.epicCoins > 0);

        for (int i = 0; i < def.UseItemIds.Length; i++)
            AddItem(refs.itemGrid, itemPrefab).SetContent(Game.UI.itemAtlas, "itemIcon_" + def.UseItemIds[i], "x" + def.UseItemAmounts[i]);
        foreach (int gearId in def.GearUnlockIds)
            AddItem(refs.itemGrid, itemPrefab).SetContent(Game.UI.gearAtlas, "gearIcon_" + gearId, string.Empty);
        refs.itemGrid.Reposition();

        StoreItemDef storeItem = Game.StoreItemM.GetDefById(def.storeItemId);
        if (UnityServices.CanPurchase())
        {
            refs.buyLabel.text = UnityServices.GetProduct(storeItem.bundleName).localizedPrice;
            refs.buyButton.storeItem = storeItem;
            refs.buyButton.onPurchaseCallBack += refs.onPurchase;
        }
        else
        {
            refs.buyLabel.text = "$N.CNT";
        }
    }

    static CmpBundleItem AddItem(UIGrid grid, CmpBundleItem itemPrefab)
    {
        return NGUITools.AddChild(grid.gameObject, itemPrefab.gameObject).GetComponent<CmpBundleItem>();
    }
}
