using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store: one tile per store item of the open tab (0 gold and Epic coins, 1 pet orbs and
/// challenge tickets, 2 permanents). The click shield blocks taps while a purchase is pending.
/// </summary>
public class PopupPremiumShop : NGUIPopup
{
    public static PopupPremiumShop Instance;

    static readonly StorePurchaseType[][] tabTypes = new StorePurchaseType[][]
    {
        new StorePurchaseType[] { StorePurchaseType.Gold, StorePurchaseType.EpicCoins },
        new StorePurchaseType[] { StorePurchaseType.PetOrbs, StorePurchaseType.Tickets },
        new StorePurchaseType[] { StorePurchaseType.Permanents },
    };

    public UIGrid gridItems;
    public GameObject spriteClickShield;

    readonly List<CmpPremiumShopItem> tiles = new List<CmpPremiumShopItem>();

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        for (int i = 0; i < tabTypes.Length; i++)
        {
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
        foreach (CmpPremiumShopItem tile in tiles)
        {
            Destroy(tile.gameObject);
        }
        tiles.Clear();

        GameObject tilePrefab = Resources.Load<GameObject>("UI/Cmps/cmpPremiumShopItem");
        foreach (StoreItemDef def in StoreItemManager.StoreItems)
        {
            if (System.Array.IndexOf(tabTypes[tab], def.type) < 0)
                continue;
            CmpPremiumShopItem tile = NGUITools.AddChild(gridItems.gameObject, tilePrefab).GetComponent<CmpPremiumShopItem>();
            tile.Init(def, this);
            tiles.Add(tile);
        }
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
            tile.Init(tile.storeItem, this);
        }
    }
}
