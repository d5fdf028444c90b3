// Paid content (issue 13): the premium shop, the bundle and boost offers, and the popups the server's settings
// bring (news, update, sale). The store stand-in answers unpaid; only StandInStore.SucceedNextPurchaseForTest
// makes the next purchase succeed.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PaidTests : SceneTest
{
    /// <summary>
    /// Path of the premium shop popup once it is instantiated under the UI camera.
    /// </summary>
    const string Shop = "UI Root/Camera/popupPremiumShop(Clone)";

    // Starts the game with the data folder as it is, the start's notices closed.
    static void Start()
    {
        StartGame();
        CloseNotices();
    }

    /// <summary>
    /// Read afresh on each use, so before and after comparisons see the live gold.
    /// </summary>
    static int Gold { get { return Player.CurrencyGold; } }

    [Fact]
    public void PremiumShopFromTheNotEnoughPopupGrantsNothingUnpaidAndAPaidPileOfGoldOnce()
    {
        Start();
        UIManager.ShowNotEnoughGoldPopup();
        // Yes on the not-enough-gold popup opens the premium shop.
        Click("UI Root/Camera/popupConfirmation(Clone)/buttonYes");

        // Find returns one tile of the eight; the asserts pin it as the $0.99 tile granting 5,000.
        string tile = Shop + "/gridItems/cmpPremiumShopItem(Clone)";
        Assert.Equal("$0.99", Text(tile + "/labelCost"));
        Assert.Equal("+5,000", Text(tile + "/labelAmount"));
        Assert.Equal(8, GameObject.Find(Shop + "/gridItems").transform.childCount);

        int gold = Gold;
        Click(tile + "/buttonSelect");
        // An unpaid answer leaves gold unchanged, lowers the click shield so the shop can be used
        // again, and opens no confirmation popup.
        Assert.Equal(gold, Gold);
        Assert.False(GameObject.Find(Shop).GetComponent<PopupPremiumShop>().spriteClickShield.activeSelf);
        Assert.Null(GameObject.Find("UI Root/Camera/popupConfirmation(Clone)"));

        // Arms a single success; the 120 frames let the purchase finish before gold is read.
        StandInStore.SucceedNextPurchaseForTest();
        Click(tile + "/buttonSelect", 120);
        Assert.Equal(gold + 5000, Gold);
        Assert.False(GameObject.Find(Shop).GetComponent<PopupPremiumShop>().spriteClickShield.activeSelf);

        // A second tap while the first tap's pop still runs starts no second purchase.
        int seen = log.ToString().Length;
        Click(tile + "/buttonSelect", 1);
        Click(tile + "/buttonSelect", 120);
        Assert.Single(Regex.Matches(log.ToString().Substring(seen), @"Purchase of \w+: "));
    }

    [Fact]
    public void StarterBundlesShowTheUnboughtOnesAndAPaidBundleIsGrantedOnceAndSkippedAfter()
    {
        Start();
        Game.UI.ShowPanel(UIManager.Panels.Player);
        // The 240 frames let the bundles popup open before its fields are read.
        Click("UI Root/Camera/panelPlayer/buttonBundle", 240);
        var popup = GameObject.Find("UI Root/Camera/popupBundlesOffer(Clone)").GetComponent<PopupBundlesOffer>();
        Assert.Equal("Starter Bundle III", popup.offer3.OfferTitle_UILabel.text);
        Assert.Equal("Starter Bundle II", popup.offer2.offerTitle.text);
        Assert.Equal("Starter Bundle", popup.offer1.offerTitle.text);
        Assert.Equal("2,500", popup.offer1.offerGoldLabel.text);

        int gold = Gold;
        Click(popup.offer1.offerBuy.gameObject);
        Assert.Equal(gold, Gold);
        // Unpaid, the buy label does not turn to OKAY.
        Assert.NotEqual("OKAY", popup.offer1.buyLabel.text);

        StandInStore.SucceedNextPurchaseForTest();
        Click(popup.offer1.offerBuy.gameObject, 120);
        Assert.Equal(gold + 2500, Gold);
        Assert.Equal("OKAY", popup.offer1.buyLabel.text);
        // Once paid, the button shows OKAY and is disabled, so the bundle cannot be bought twice.
        Assert.False(popup.offer1.offerBuy.enabled);

        Click("UI Root/Camera/popupBundlesOffer(Clone)/buttonClose", 60);
        // CanShow stays true while two bundles are still unbought.
        Assert.True(PopupBundlesOffer.CanShow());
        Click("UI Root/Camera/panelPlayer/buttonBundle", 240);
        popup = GameObject.Find("UI Root/Camera/popupBundlesOffer(Clone)").GetComponent<PopupBundlesOffer>();
        // The bought bundle is skipped: its offer slot is null on reopening, and gold shows no
        // second grant.
        Assert.Null(popup.offer1);
        Assert.Equal("Starter Bundle II", popup.offer2.offerTitle.text);
        Assert.Equal(gold + 2500, Gold);
    }

    [Theory]
    [InlineData("popupBundleOffer")]
    [InlineData("popupBundleOfferII")]
    public void BundleOfferAfterARunShowsItsItemsAndGrantsOnlyAPaidPurchaseOnce(string prefab)
    {
        Start();
        // Picks the bundle on offer; both prefabs are tested against what this sets up.
        BundleManager.TryToApplyABundle();
        string root = "UI Root/Camera/" + prefab + "(Clone)";
        string offer = root + "/containerBG/slideOutOffer/Offer";
        Game.PopupM.SetActivePopup(prefab, false);
        // Runs long enough for the offer to be in place before its labels are read.
        StandIn.RunFrames(400);
        Assert.Equal("x10000", Text(offer + "/ContentContainer/CurrencyLabel"));

        Click(offer + "/ContentContainer/Item1");
        // Item1 opens the details popup naming use item 0.
        Assert.Equal(Game.UseItemM.GetItemById(0).name, Text("UI Root/Camera/popupBundleInfo(Clone)/container/labelItemName"));
        Click("UI Root/Camera/popupBundleInfo(Clone)/buttonClose");

        int gold = Gold;
        Click(offer + "/buttonBuy");
        Assert.Equal(gold, Gold);
        StandInStore.SucceedNextPurchaseForTest();
        Click(offer + "/buttonBuy", 120);
        Assert.Equal(gold + 10000, Gold);
        Assert.Equal("OKAY", Text(offer + "/buttonBuy/labelButton"));

        // A tap on OKAY closes the popup and clears Player.bundleOffer without granting gold
        // again.
        Click(offer + "/buttonBuy", 120);
        Assert.Null(GameObject.Find(root));
        Assert.Null(Player.bundleOffer);
        Assert.Equal(gold + 10000, Gold);

        // A bundle without use items or gear: its empty slots open no details and throw nothing.
        Player.bundleOffer = new BundleDef { name = "Empty", desc = "" };
        // Reopens the same prefab for the bundle with no items.
        Game.PopupM.SetActivePopup(prefab, false);
        StandIn.RunFrames(400);
        foreach (string item in new[] { "Item1", "Item2", "Item3" })
            Click(offer + "/ContentContainer/" + item);
        Assert.Null(GameObject.Find("UI Root/Camera/popupBundleInfo(Clone)"));
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void BoostPopupLightsItsEightBoostsAndCloses()
    {
        Start();
        GameObject popup = Game.PopupM.SetActivePopup("popupBoostIAP", false);
        StandIn.RunFrames(240);
        int lit = 0;
        for (int i = 0; i < popup.transform.childCount; i++)
        {
            Transform flame = popup.transform.GetChild(i).Find("Flame");
            if (flame != null && flame.gameObject.activeSelf)
                lit++;
        }
        // After 240 frames all eight flames are active.
        Assert.Equal(8, lit);
        StandIn.RunFrames(240);
        // Unity's overloaded == treats a destroyed object as null, which Assert.Null's plain
        // reference check would not; the popup has closed by itself and the manager holds no
        // active popup.
        Assert.True(popup == null);
        Assert.Null(Game.PopupM.GetActivePopup());
    }

    // The settings as the server has them, with news 7, version 1.1.0 live and the sale ending at saleEnd.
    void WriteServerSettings(DateTime saleEnd)
    {
        // Reads the bundled settings and writes the edited copy into the test's data folder, where
        // the next Start reads it.
        string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "ServerSettings.xml"));
        int sale = xml.IndexOf("<CurrentSale>");
        // The Active and EndTime edits apply only from <CurrentSale> onward, so any <Active>
        // before the sale block is left as it was.
        xml = xml.Substring(0, sale) + xml.Substring(sale).Replace("<Active>false</Active>", "<Active>true</Active>")
            .Replace("<EndTime>2100-01-01T00:00:00Z</EndTime>", "<EndTime>" + saleEnd.ToString("yyyy-MM-ddTHH:mm:ssZ") + "</EndTime>");
        xml = xml.Replace("<Id>-1</Id>", "<Id>7</Id>").Replace("<Title></Title>", "<Title>New lands</Title>")
            .Replace("<LatestVersion>1.0.0</LatestVersion>", "<LatestVersion>1.1.0</LatestVersion>");
        File.WriteAllText(Path.Combine(dir, "ServerSettings.xml"), xml);
    }

    [Fact]
    public void ServerSettingsShowNewsOnceTheUpdateAndTheSaleWhileItRuns()
    {
        // A sale ending 2 days 3 hours ahead reads a moment later as 2d 2h 59m and some seconds,
        // hence the check on the prefix "2d 2h 5".
        WriteServerSettings(DateTime.UtcNow.AddDays(2).AddHours(3));
        Start();
        Assert.Equal("New lands", Text("UI Root/Camera/popupNews(Clone)/labelTitle"));
        Click("UI Root/Camera/popupNews(Clone)/buttonClose");
        Assert.Equal("v1.1.0 Available!", Text("UI Root/Camera/popupInfo(Clone)/labelTitle"));
        Click("UI Root/Camera/popupInfo(Clone)/buttonOkay");
        // OKAY on the update popup opens exactly one URL.
        Assert.Single(StandIn.OpenedUrls);
        Assert.Equal("25% Bonus Sale on Now!", Text("UI Root/Camera/popupSaleActive(Clone)/containerBG/labelTitle"));
        Assert.Contains("2d 2h 5", Text("UI Root/Camera/popupSaleActive(Clone)/containerBG/labelDesc"));

        Game.PopupM.SetActivePopup(E.PopupList.PremiumShop, false).GetComponent<PopupPremiumShop>().Init(0);
        StandIn.RunFrames(10);
        string tile = Shop + "/gridItems/cmpPremiumShopItem(Clone)";
        // The 25% sale turns 5,000 into 5,000 × 1.25 = 6,250, with the old amount shown struck
        // through.
        Assert.Equal("+6,250", Text(tile + "/labelAmount"));
        Assert.Equal("[s]+5,000[/s]", Text(tile + "/labelOld"));

        // Started again after the sale ended: the news seen is not shown again, nor the sale.
        WriteServerSettings(DateTime.UtcNow.AddMinutes(-1));
        Start();
        Assert.Null(GameObject.Find("UI Root/Camera/popupNews(Clone)"));
        // The update popup still appears, since 1.1.0 is still the latest version given.
        Click("UI Root/Camera/popupInfo(Clone)/buttonOkay");
        Assert.Null(GameObject.Find("UI Root/Camera/popupSaleActive(Clone)"));
        Assert.Null(Game.ServerSettings.ActiveSale);
        // With no active sale the sale amount is the base 5,000.
        Assert.Equal(5000, Game.StoreItemM.GetSaleAmount(0));
    }
}
