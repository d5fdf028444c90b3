/*
 * Handles a tap on one premium shop entry. It logs an analytics click event. Permanent items first
 * show an info popup whose action starts the purchase, while other types go straight to it. The
 * purchase path pings the server, and inside that callback it either asks the store to buy the
 * item's bundle and raises the shop's click shield, or shows an error, lowers the shield and logs
 * a failure event. Init must run before any click, because OnClick reads storeItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class ButtonPremiumShopItem : ButtonNGUI
{
	private StoreItemDef storeItem;

	private PopupPremiumShop popup;

	public override void Awake()
	{
		base.Awake();
		this.popParentOnClick = true;
	}

	public override void OnClick()
	{
		// A tap while a button's pop still runs is ignored by the base, and so here.
		if (ButtonNGUI.popCoroutine != null)
		{
			return;
		}
		base.OnClick();
		UnityEngine.Analytics.Analytics.CustomEvent("IAP Clicked - " + this.storeItem.name, new Dictionary<string, object>
		{
			{
				"IAP " + this.storeItem.name + " was clicked",
				true
			}
		});
		if (this.storeItem.type == StorePurchaseType.Permanents)
		{
			Game.PopupM.SetActivePopup(E.PopupList.Info, false, false, null, true).GetComponent<PopupInfo>().SetValues(this.storeItem.name, this.storeItem.purchasedDesc, this.storeItem.iconName, new Action(this.PurchaseCallback), false);
		}
		else
		{
			this.PurchaseCallback();
		}
	}

	public void Init(StoreItemDef _storeItem, PopupPremiumShop _popup)
	{
		this.storeItem = _storeItem;
		this.popup = _popup;
	}

	private void PurchaseCallback()
	{
		ServerManager.PingTest(delegate
		{
			if (UnityServices.CanPurchase())
			{
				UnityServices.BuyProduct(this.storeItem.bundleName);
				this.PopupCheck(true);
				// The success event is sent by StoreItemManager.HandlePurchaseSucceded, once the store
				// reports the purchase paid.
			}
			else
			{
				Game.PopupM.CreateConfirmation(new object[]
				{
					"ERROR",
					"Couldn't connect to store"
				}, true, null, null, null);
				this.PopupCheck(false);
				UnityEngine.Analytics.Analytics.CustomEvent("IAP Purchase Unsuccessful - " + this.storeItem.name, new Dictionary<string, object>
				{
					{
						"IAP " + this.storeItem.name + " was unsuccessful",
						true
					}
				});
			}
		});
	}

	/// <summary>
	/// With no popup set, both steps are skipped; otherwise the shield follows turnOn and the shop
	/// list is redrawn.
	/// </summary>
	private void PopupCheck(bool turnOn)
	{
		if (this.popup != null)
		{
			this.popup.SetClickShield(turnOn);
			this.popup.RefreshItems();
		}
	}
}
