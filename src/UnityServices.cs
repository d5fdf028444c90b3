/*
 * Sets up Google Play sign-in and Unity IAP, and passes the store's callbacks on to the handlers
 * given to Init. Init must run before any purchase call: store stays null until OnInitialized,
 * which CanPurchase reports. The static methods work through the instance set in Awake. Scores and
 * achievements are only reported while the player is signed in.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's link to the platform: Google Play sign-in (through TinyGPS), leaderboards and
/// achievements, and the store (Unity IAP) with the products of the store item table.
/// </summary>
public class UnityServices : MonoBehaviour, IStoreListener
{
    static UnityServices instance;

    IStoreController store;

    Action<string> purchaseSucceeded;
    Action<string> purchaseFailed;
    Action<InitializationFailureReason> storeInitFailed;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Signs the player in (auth gets whether it worked) and opens the store; a purchase's result
    /// goes to purchaseSucceeded or purchaseFailed with the product id.
    /// </summary>
    public void Init(Action<bool> auth, Action<string> purchaseSucceeded, Action<string> purchaseFailed, Action<InitializationFailureReason> storeInitFailed)
    {
        this.purchaseSucceeded = purchaseSucceeded;
        this.purchaseFailed = purchaseFailed;
        this.storeInitFailed = storeInitFailed;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Each store item is registered under its bundleName: Permanents as non-consumable, every
        // other type as consumable.
        foreach (StoreItemDef item in StoreItemManager.StoreItems)
            builder.AddProduct(item.bundleName, item.type == StorePurchaseType.Permanents ? ProductType.NonConsumable : ProductType.Consumable);
        // Initialization finishes later, reported through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

        TinyGPS.Initialize();
        Social.localUser.Authenticate(auth);
    }

    public static bool IsAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    public static void SubmitScore(long score, string leaderboardId)
    {
        if (IsAuthenticated())
            Social.ReportScore(score, leaderboardId, success => Debug.Log("[Services] Score " + score + " to " + leaderboardId + ": " + success));
    }

    public static void ShowLeaderboard(string leaderboardId)
    {
        // On Google Play the named leaderboard opens directly; other platforms show their general
        // leaderboard UI without the id.
        GooglePlayGames.PlayGamesPlatform platform = Social.Active as GooglePlayGames.PlayGamesPlatform;
        if (platform != null)
            platform.ShowLeaderboardUI(leaderboardId);
        else
            Social.ShowLeaderboardUI();
    }

    public static void SubmitAchievement(float progress, string achievementId)
    {
        if (IsAuthenticated())
            Social.ReportProgress(achievementId, progress, success => { });
    }

    public static bool CanPurchase()
    {
        // store is set only in OnInitialized, so this stays false before it and after a failed
        // initialization.
        return instance.store != null;
    }

    public static GameProduct GetProduct(string productId)
    {
        // Expects CanPurchase to be true; only the localized price string is copied into the
        // GameProduct.
        Product product = instance.store.products.WithID(productId);
        GameProduct gameProduct = new GameProduct();
        gameProduct.localizedPrice = product.metadata.localizedPriceString;
        return gameProduct;
    }

    public static void BuyProduct(string productId)
    {
        instance.store.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        store = controller;
        Debug.Log("[Services] Store ready");
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        storeInitFailed(error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Returning Complete tells Unity IAP the purchase is finished, so the handler must grant
        // everything before this returns.
        purchaseSucceeded(e.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("[Services] Purchase of " + product.definition.id + " failed: " + reason);
        // The failure reason is only logged; the handler gets just the product id.
        purchaseFailed(product.definition.id);
    }
}
