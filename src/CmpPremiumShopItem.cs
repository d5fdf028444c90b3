/*
 * Fills one premium shop entry's widgets from a store item definition. Awake looks up the child
 * widgets by name, so they exist before Init runs. Init then sets the price, amounts, icon sizes,
 * badges and sold-out state, and passes the item and popup on to the entry's select button. Sale
 * state comes from the store item manager, and the badge id lists come from the server's shop
 * settings.
 */
using System.Linq;
using UnityEngine;

public class CmpPremiumShopItem : MonoBehaviour
{
	private Transform containerSale;

	private Transform containerBestValue;

	private Transform containerMostPopular;

	private UILabel labelCost;

	private UILabel labelAmount;

	private UILabel labelAmountOld;

	private UILabel labelSoldOut;

	private UILabel labelDesc;

	private UISprite spriteIcon;

	private UISprite spriteCurrencyIcon;

	private UISprite spriteShadow;

	[HideInInspector]
	public StoreItemDef storeItem;

	private PopupPremiumShop popup;

	private ButtonPremiumShopItem button;

	private void Awake()
	{
		this.containerSale = base.transform.Find("containerSale");
		this.containerBestValue = base.transform.Find("containerBestValue");
		this.containerMostPopular = base.transform.Find("containerMostPopular");
		this.labelCost = base.transform.Find("labelCost").GetComponent<UILabel>();
		this.labelAmount = base.transform.Find("labelAmount").GetComponent<UILabel>();
		this.labelAmountOld = base.transform.Find("labelOld").GetComponent<UILabel>();
		this.labelSoldOut = base.transform.Find("labelSoldOut").GetComponent<UILabel>();
		this.labelDesc = base.transform.Find("labelDesc").GetComponent<UILabel>();
		this.spriteIcon = base.transform.Find("spriteIcon").GetComponent<UISprite>();
		// The currency icon sits under labelAmount, so it is found relative to that label rather
		// than to this transform.
		this.spriteCurrencyIcon = this.labelAmount.transform.Find("spriteCurrencyIcon").GetComponent<UISprite>();
		this.spriteShadow = base.transform.Find("spriteShadow").GetComponent<UISprite>();
		this.button = base.transform.Find("buttonSelect").GetComponent<ButtonPremiumShopItem>();
	}

	public void Init(StoreItemDef _storeItem, PopupPremiumShop _popup)
	{
		this.storeItem = _storeItem;
		this.popup = _popup;
		// Without store access no product price can be read, so a fixed placeholder string is
		// shown instead.
		if (UnityServices.CanPurchase())
		{
			GameProduct product = UnityServices.GetProduct(this.storeItem.bundleName);
			this.labelCost.text = product.localizedPrice;
		}
		else
		{
			this.labelCost.text = "$N.CNT";
		}
		// A maxed item hides its price, and further down it shows the sold-out label.
		this.labelCost.gameObject.SetActive(!this.storeItem.IsMaxed);
		// The shown amount is the sale amount. The old value appears only while on sale, wrapped
		// in NGUI strike tags with group separators, so a value of 1000 shows as a struck
		// "+1,000".
		this.labelAmount.text = "+" + Game.StoreItemM.GetSaleAmount(this.storeItem.id).ToString("n0");
		this.labelAmountOld.text = ((!Game.StoreItemM.GetIsOnSale(this.storeItem.id)) ? string.Empty : ("[s]+" + this.storeItem.value.ToString("n0") + "[/s]"));
		// Items with value 0 show their description in place of an amount. A positive value shows
		// the amount and hides the description.
		this.labelAmount.gameObject.SetActive(this.storeItem.value > 0);
		this.labelDesc.text = this.storeItem.desc;
		this.labelDesc.gameObject.SetActive(this.storeItem.value == 0);
		// Permanent items get a 64 icon and no shadow. Other types get a 78 icon and a shadow 98
		// wide, which is 107 tall on sale and 98 otherwise.
		int size = (this.storeItem.type != StorePurchaseType.Permanents) ? 78 : 64;
		this.spriteIcon.SetDimensions(size, size);
		this.spriteIcon.spriteName = this.storeItem.iconName;
		size = (Game.StoreItemM.GetIsOnSale(this.storeItem.id) ? 107 : 98);
		this.spriteShadow.SetDimensions(98, size);
		this.spriteShadow.gameObject.SetActive(this.storeItem.type != StorePurchaseType.Permanents);
		bool isOnSale = Game.StoreItemM.GetIsOnSale(this.storeItem.id);
		GameShop shop = ServerManager.Instance.Settings.Shop;
		bool isBestValue = shop.bestValueIds != null && shop.bestValueIds.Contains(this.storeItem.id);
		bool isMostPopular = shop.mostPopularIds != null && shop.mostPopularIds.Contains(this.storeItem.id);
		// All badges are cleared first, so a repeated Init leaves none from earlier data. The sale
		// badge can show alongside one other badge, and best value wins over most popular when an
		// id is in both lists.
		this.containerSale.gameObject.SetActive(false);
		this.containerBestValue.gameObject.SetActive(false);
		this.containerMostPopular.gameObject.SetActive(false);
		if (isOnSale)
		{
			this.containerSale.gameObject.SetActive(true);
		}
		if (isBestValue)
		{
			this.containerBestValue.gameObject.SetActive(true);
		}
		else if (isMostPopular)
		{
			this.containerMostPopular.gameObject.SetActive(true);
		}
		// Cleared first so that types outside the four cases, such as Permanents, show no currency
		// icon.
		this.spriteCurrencyIcon.spriteName = string.Empty;
		switch (this.storeItem.type)
		{
		case StorePurchaseType.Gold:
			this.spriteCurrencyIcon.spriteName = "icon_coin";
			this.spriteCurrencyIcon.SetDimensions(72, 112);
			break;
		case StorePurchaseType.PetOrbs:
			this.spriteCurrencyIcon.spriteName = "icon_petorb";
			this.spriteCurrencyIcon.SetDimensions(128, 128);
			break;
		case StorePurchaseType.Tickets:
			this.spriteCurrencyIcon.spriteName = "icon_challengeTickets";
			this.spriteCurrencyIcon.SetDimensions(116, 128);
			break;
		case StorePurchaseType.EpicCoins:
			this.spriteCurrencyIcon.spriteName = "icon_epicCoin";
			this.spriteCurrencyIcon.SetDimensions(72, 112);
			break;
		}
		this.labelSoldOut.gameObject.SetActive(this.storeItem.IsMaxed);
		this.button.Init(this.storeItem, popup);
	}
}
