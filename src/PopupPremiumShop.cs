/*
 * Builds the store popup's item tiles from the server's shop settings, one tab at a time, and
 * publishes itself as the static Instance while it exists. Awake wires the three tab buttons to
 * Init. Init rebuilds the grid from the chosen tab's id list. RefreshItems redraws the tiles
 * already built, and SetClickShield shows or hides the tap blocker.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store: one tile per store item of the open tab, as the server's shop settings list them
/// (Tab0 to Tab2). The click shield blocks taps while a purchase is pending.
/// </summary>
public class PopupPremiumShop : NGUIPopup
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only if it still points at this popup, so a newer
    /// popup's reference is not wiped.
    /// </summary>
    public static PopupPremiumShop Instance;

    const int kTabCount = 3;

    public UIGrid gridItems;
    public GameObject spriteClickShield;

    readonly List<CmpPremiumShopItem> tiles = new List<CmpPremiumShopItem>();

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        for (int i = 0; i < kTabCount; i++)
        {
            // A copy of the loop variable is needed because all the lambdas share a C# for-loop
            // variable; without it every tab button would call Init(3).
            int tab = i;
            transform.Find("buttonTab" + i).GetComponent<ButtonNGUI>().ClickCallback = () => Init(tab);
        }
        spriteClickShield.SetActive(false);
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void Init(int tab)
    {
        // Old tiles are destroyed and the list is cleared before rebuilding, so switching tabs
        // never leaves two tabs' tiles in the grid.
        foreach (CmpPremiumShopItem tile in tiles)
        {
            Destroy(tile.gameObject);
        }
        tiles.Clear();

        GameObject tilePrefab = Resources.Load<GameObject>("UI/Cmps/cmpPremiumShopItem");
        GameShop shop = ServerManager.Instance.Settings.Shop;
        // Tab selects one of the three id arrays, and a null array from the settings gives an
        // empty tab.
        int[] ids = new int[][] { shop.Tab0, shop.Tab1, shop.Tab2 }[tab] ?? new int[0];
        foreach (int id in ids)
        {
            StoreItemDef def = Game.StoreItemM.GetDefById(id);
            CmpPremiumShopItem tile = NGUITools.AddChild(gridItems.gameObject, tilePrefab).GetComponent<CmpPremiumShopItem>();
            tile.Init(def, this);
            tiles.Add(tile);
        }
        // Asks the grid to lay out the newly added children.
        gridItems.repositionNow = true;
    }

    public void SetClickShield(bool on)
    {
        spriteClickShield.SetActive(on);
    }

    public void RefreshItems()
    {
        foreach (CmpPremiumShopItem tile in tiles)
        {
            // Redraws each tile from its own store item without rebuilding the grid.
            tile.Init(tile.storeItem, this);
        }
    }
}
