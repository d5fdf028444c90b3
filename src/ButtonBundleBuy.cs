using System;
using UnityEngine;

/// <summary>
/// Buys a bundle's store item. onPurchaseCallBack runs once the store reports the purchase done;
/// after that the offer disables this component and a tap runs onOkayClick instead. Without a store
/// item (the store can't sell) a tap does nothing.
/// </summary>
public class ButtonBundleBuy : ButtonNGUI
{
    static ButtonBundleBuy pending;

    [NonSerialized]
    public StoreItemDef storeItem;
    public Action onPurchaseCallBack;
    public Action onOkayClick;

    public override void Awake()
    {
        base.Awake();
        ClickCallback = Clicked;
    }

    void Clicked()
    {
        if (!enabled)
        {
            Utils.SafeInvoke(onOkayClick);
        }
        else if (storeItem != null)
        {
            pending = this;
            UnityServices.BuyProduct(storeItem.bundleName);
        }
    }

    /// <summary>
    /// The store's success for a product: the button that asked for it runs its purchase callback.
    /// </summary>
    public static void PurchaseSucceeded(string bundleName)
    {
        if (pending != null && pending.storeItem.bundleName == bundleName)
        {
            ButtonBundleBuy button = pending;
            pending = null;
            Utils.SafeInvoke(button.onPurchaseCallBack);
        }
    }
}
