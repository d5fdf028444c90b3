// Shops (issue 12): the item shop and the rune screen from the player panel's buttons, the holiday shop as its
// prefab, and the price, currency and slot rules of the use items, gear and runes they rest on.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a fresh game through Start. It then drives the UI by hierarchy paths with Click
/// and Text, or calls the managers directly. Most expected amounts are worked out from the cost of
/// the item fetched in the test, so they hold whatever the data prices are.
/// </summary>
public class ShopsTests : SceneTest
{
    /// <summary>
    /// The confirmation popup, shared by the refill prompt and the Need Epic Coins prompt in both
    /// shops.
    /// </summary>
    const string Confirm = "UI Root/Camera/popupConfirmation(Clone)";
    /// <summary>
    /// The info panel of the items popup, which holds the buy button, the quantity labels and the
    /// equipped item slots.
    /// </summary>
    const string Info = "UI Root/Camera/popupItems(Clone)/ItemsTab/containerInfo/cmpShopItemInfo";
    /// <summary>
    /// Unlike the two paths above, this one is not rooted at UI Root, because the holiday shop is
    /// instantiated by the test itself.
    /// </summary>
    const string Desc = "popupHolidayShop/Main/Desc";

    // The game started to the player panel with the currencies given.
    static PlayerDef Start(int gold, int epic)
    {
        StartGame();
        CloseNotices();
        Game.UI.ShowPanel(UIManager.Panels.Player);
        StandIn.RunFrames(60);
        // The currencies are set only after the 60 frames of start-up, so whatever start-up does
        // to them is overwritten.
        Player.CurrencyGold = gold;
        Player.CurrencyEpicCoins = epic;
        return Player;
    }

    [Fact]
    public void ItemShopBuysEquipsRefillsAfterYesAndUnequips()
    {
        PlayerDef player = Start(100, 0);
        Click("panelPlayer/buttonItems", 60);
        UseItemDef item = GameObject.Find("popupItems(Clone)").GetComponent<PopupItems>().selectedItem;
        // The default selection must cost gold (costType 0), because every gold check below
        // subtracts its cost.
        Assert.Equal(0, item.costType);

        Click(Info + "/buttonBuy");
        Assert.Equal(100 - item.cost, player.CurrencyGold);
        // For example, with a cost of 10, gold drops to 90 and one of the five allowed is owned.
        Assert.Equal("QTY 1/5", Text(Info + "/labelQuantity"));
        Assert.Equal((100 - item.cost).ToString(), Text("panelPlayer/labelGold"));

        Click(Info + "/containerEquippedItems/buttonItem0");
        Assert.Equal(item.id, player.curUseItems[0]);
        Assert.Equal("1/5", Text(Info + "/containerEquippedItems/buttonItem0/labelQty"));

        Click(Info + "/containerEquippedItems/buttonRefill");
        Assert.Equal("Do you want to refill 4 items for " + 4 * item.cost + "?", Text(Confirm + "/labelMessage"));
        Assert.Equal(1, player.ownedUseItems[item.id]);
        Click(Confirm + "/buttonYes");
        // One bought and four refilled make five paid in total, so a cost of 10 leaves 50.
        Assert.Equal(100 - 5 * item.cost, player.CurrencyGold);
        Assert.Equal("QTY 5/5", Text(Info + "/labelQuantity"));
        Assert.Equal("SOLD OUT", Text(Info + "/labelSoldOut"));
        Assert.Null(GameObject.Find(Info + "/buttonBuy"));

        // Clicking the slot that already holds the item clears it, and -1 marks an empty slot.
        Click(Info + "/containerEquippedItems/buttonItem0");
        Assert.Equal(-1, player.curUseItems[0]);
    }

    [Fact]
    public void EpicItemIsLockedWithoutTheKeyAndShortOfEpicShowsTheEpicPopupWhateverTheGold()
    {
        // 1000 gold covers any price, so only the 10 epic coins decide the outcome.
        PlayerDef player = Start(1000, 10);
        Click("panelPlayer/buttonItems", 60);
        UseItemDef epic = Game.UseItemM.GetItemById(46);
        GameObject icon = Array.Find(GameObject.Find("panelGrid").GetComponentsInChildren<CmpShopItemIcon>(), c => c.id == epic.id).gameObject;
        Click(icon.transform.Find("buttonSelect").gameObject);
        Assert.Equal("Requires the Epic Key", Text(Info + "/labelRequires"));
        Assert.Null(GameObject.Find(Info + "/buttonBuy"));

        // Key item 2 is the one this test reads as the Epic Key; selecting the icon again makes
        // the info panel show the new status.
        Game.KeyItemM.SetKeyItemStatus(2, 1);
        Click(icon.transform.Find("buttonSelect").gameObject);
        Assert.Null(GameObject.Find(Info + "/buttonBuy/spriteFlash"));
        Click(Info + "/buttonBuy");
        Assert.Equal("Need Epic Coins", Text(Confirm + "/labelTitle"));
        // When epic coins fall short, neither currency nor the owned count changes, and gold is
        // never used instead.
        Assert.Equal(1000, player.CurrencyGold);
        Assert.Equal(10, player.CurrencyEpicCoins);
        Assert.Equal(0, player.ownedUseItems[epic.id]);
        Click(Confirm + "/buttonNo");

        player.CurrencyEpicCoins = 30;
        Click(Info + "/buttonBuy");
        Assert.Equal(1000, player.CurrencyGold);
        // With 30 epic coins the price comes from epic coins alone.
        Assert.Equal(30 - epic.cost, player.CurrencyEpicCoins);
        Assert.Equal(1, player.ownedUseItems[epic.id]);
    }

    static RuneDef Rune(RuneRarity rarity, int level, int stack, E.Attribs attrib, float value)
    {
        RuneDef rune = new RuneDef { rarity = rarity, level = level, stackAmount = stack };
        rune.attribsApplied.Add(attrib);
        rune.attribValues.Add(value);
        return rune;
    }

    [Fact]
    public void RuneScreenEquipsAnEmptySlotAndReplacesOnlyAfterYes()
    {
        PlayerDef player = Start(0, 0);
        // The inventory is a common level 2 rune with a stack of 1 at index 0, then an epic level
        // 4 rune with a stack of 2.
        player.runeInventory.Add(Rune(RuneRarity.Common, 2, 1, E.Attribs.MaxHP, 50));
        RuneDef epic = Rune(RuneRarity.Epic, 4, 2, E.Attribs.Damage, 20);
        epic.attribsApplied.Add(E.Attribs.Luck);
        epic.attribValues.Add(20);
        player.runeInventory.Add(epic);
        Click("panelPlayer/buttonRunes", 120);

        Click("EquipSlot_0", 60);
        Assert.Equal("Equip", Text("buttonReplace_Label"));
        Click("Info_buttonReplace", 240);
        Assert.Equal("II", Text("EquipSlot_0_LabelLvl"));
        // The common rune's stack of 1 is used up, so only the epic rune is left.
        Assert.Single(player.runeInventory);

        Click("Info_buttonReplace", 120);
        Click("Info_buttonReplace", 60);
        // Slot 0 still holds the level 2 rune until Yes is clicked.
        Assert.Equal(2, RuneManager.GetRuneDefFromEquipped(0).level);
        Click(Confirm + "/buttonYes", 240);
        Assert.Equal("IV", Text("EquipSlot_0_LabelLvl"));
        Assert.Equal("+20 Damage", Text("RuneInfo_Attrib_0_Label"));
        Assert.Equal("+20 Luck", Text("RuneInfo_Attrib_1_Label"));
        // The epic rune's stack of 2 drops to 1, so it stays in the inventory and moves to index
        // 0.
        Assert.Equal(1, player.runeInventory[0].stackAmount);

        Click("EquipSlot_1", 60);
        Assert.Equal("LOCKED", Text("RuneInfo_Name"));
        Click("Main_buttonClose", 60);
        Assert.Null(GameObject.Find("popupRuneShop(Clone)"));
        Assert.Equal("Damage 30", Text("tabStats/Damage"));
    }

    [Fact]
    public void HolidayShopBuysWithEpicEquipsGearAndTheFirstUnlockGivesLevelOne()
    {
        PlayerDef player = Start(0, 30);
        player.giftPieces = 7;
        // The shop prefab is put under UI Root directly rather than opened from a button.
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Popups/popupHolidayShop"), GameObject.Find("UI Root").transform, false);
        StandIn.RunFrames(120);

        Click(Desc + "/Buy");
        Assert.Equal("Need Epic Coins", Text(Confirm + "/labelTitle"));
        Assert.Equal(30, player.CurrencyEpicCoins);
        Click(Confirm + "/buttonNo");

        player.CurrencyEpicCoins = 300;
        Click(GameObject.Find("popupHolidayShop/Main/Grid").transform.GetChild(6).gameObject);
        Assert.Equal("Snowman Suit", Text(Desc + "/ItemTitle"));
        Click(Desc + "/Buy");
        // The purchase price is 300 − 175 = 125 epic coins, and no change is made when the coins
        // fall short.
        Assert.Equal(175, player.CurrencyEpicCoins);
        Assert.True(player.ownedGear[140]);
        Click(Desc + "/Equip");
        Assert.Equal(140, player.curGear[(int)E.GearTypes.Armor].id);
        Assert.Null(GameObject.Find(Desc + "/Equip"));

        Click("LegItemButton");
        Assert.Equal("UNLOCK", Text(Desc + "/Upgrade/Upgrade_label"));
        Click(Desc + "/Upgrade");
        Assert.Equal(1, player.legendaryGearLevels[142]);
        // The unlock takes 7 − 2 = 5 gift pieces and sets the level to 1.
        Assert.Equal(2, player.giftPieces);
        Assert.Equal("Lv.1", Text(Desc + "/LegItemDesc2"));
    }

    [Fact]
    public void UseItemsPayInTheirCurrencyOnlyWhenBuyableAndTakeOnlyUnlockedSlotsOnce()
    {
        PlayerDef player = Start(5, 100);
        UseItemDef gold = Game.UseItemM.GetItemById(17), epic = Game.UseItemM.GetItemById(46);
        // This finds the first non-null item whose costType is -1.
        UseItemDef special = Array.Find(Game.UseItemM.useItemData.useItemData, d => d != null && d.costType == -1);

        Assert.False(Game.UseItemM.BoughtItem(gold, true));
        Assert.False(Game.UseItemM.BoughtItem(special, true));
        Assert.True(Game.UseItemM.BoughtItem(epic, true));
        // Item 17 costs more than 5 gold and the costType -1 item cannot be bought, so only the
        // epic purchase charges anything.
        Assert.Equal(new[] { 5, 100 - epic.cost, 0, 0, 1 }, new[] { player.CurrencyGold, player.CurrencyEpicCoins, player.ownedUseItems[gold.id], player.ownedUseItems[special.id], player.ownedUseItems[epic.id] });
        player.ownedUseItems[epic.id] = 5;
        // At 5 owned, buying is refused without taking coins.
        Assert.False(Game.UseItemM.BoughtItem(epic, true));
        Assert.Equal(100 - epic.cost, player.CurrencyEpicCoins);

        player.staticAttribs[(int)E.Attribs.ItemSlots] = 2;
        // With 2 item slots, only slots 0 and 1 accept items, so slot 2 refuses.
        Game.UseItemM.EquipItem(gold, 2);
        Game.UseItemM.EquipItem(gold, 0);
        Game.UseItemM.EquipItem(gold, 1);
        // Equipping the same item in slot 1 clears it from slot 0, so the item is held in one slot
        // at a time.
        Assert.Equal(new[] { -1, gold.id, -1 }, player.curUseItems);

        // Nothing is owned, so a refill is 5 items at 5 times the cost; the result pairs the cost
        // with the count.
        Assert.Equal(new[] { 5 * gold.cost, 5 }, Game.UseItemM.GetRefillGoldCost());
        Assert.False(Game.UseItemM.Refill());
        player.CurrencyGold = 5 * gold.cost;
        Assert.True(Game.UseItemM.Refill());
        Assert.Equal(new[] { 0, 5 }, new[] { player.CurrencyGold, player.ownedUseItems[gold.id] });
    }

    [Fact]
    public void RunesGoOnlyIntoOpenSlotsOneFromTheStackAndEmptySlotsAddNothing()
    {
        PlayerDef player = Start(0, 0);
        player.runeInventory.Add(Rune(RuneRarity.Common, 1, 2, E.Attribs.Damage, 5));
        RuneManager.SetUnlockedRuneSlotStatus(1);
        // Slot 1 still takes nothing after SetUnlockedRuneSlotStatus(1).
        RuneManager.EquipRuneToSlot(1, 0);
        Assert.Null(RuneManager.GetRuneDefFromEquipped(1));
        RuneManager.EquipRuneToSlot(0, 0);
        // Equipping takes one rune from the stack of 2.
        Assert.Equal(1, player.runeInventory[0].stackAmount);
        Assert.Equal(15f, Game.PlayerM.GetAttribValue(E.Attribs.Damage));
    }
}
