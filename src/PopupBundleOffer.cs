/*
 * Shows the offer popup for BundleManager.CurrentBundle. Awake fills two use-item slots, one gear
 * slot, the gold reward and the price, parks the panels at start positions, and starts
 * TransitionInCR. TransitionInCR slides the merchant in, shows the story panel only while the
 * bundle's story is unwatched, then slides the offer in and reveals the close button. Closing, or
 * pressing okay after a purchase, runs TransitionOutCR, which slides everything back and removes
 * the popup. Clicking a filled slot opens PopupBundleInfo with that slot's details.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PopupBundleOffer : MonoBehaviour {

	/// <summary>
	/// CurveIn drives every slide-in and CurveOut every slide-out, both through Utils.Move.
	/// </summary>
	public AnimationCurve CurveIn;
	public AnimationCurve CurveOut;

	private Transform container;

	private BundleDef currentBundle;

	private ButtonClosePopup buttonClose;

	// Merchant
	private Transform merchant;
	/// <summary>
	/// The final position is read from the prefab layout in Awake; the start is a fixed point to
	/// the left.
	/// </summary>
	private Vector3 merchantFinalPos;
	private Vector3 merchantStartPos;

	// Slide Out Story
	private Transform slideOutStory;
	private Vector3 slideOutFinalPos;
	private Vector3 slideOutStartPos;

	// Slide Out Offer
	private Transform slideOutOffer;

	// Offer
	private Transform Offer;

	private Transform ContentContainer;
	private Vector3 slideOutOfferFinalPos;
	private Vector3 slideOutOfferStartPos;
	private UILabel labelStory;
	private TypewriterEffect typeEffect;
	private UILabel labelOfferTitle;
	private TypewriterEffect typeEffectOfferTitle;
	private ButtonBundleBuy buttonBuy;
	private UILabel labelButton;
	private UILabel labelBonusText;
	private UISprite Item1;
	private ButtonNGUI Item1Button;
	private UILabel labelAmount1;
	private UseItemDef Item1Def;
	private UISprite Item2;
	private ButtonNGUI Item2Button;
	private UILabel labelAmount2;
	private UseItemDef Item2Def;
	private UISprite Item3;
	private ButtonNGUI Item3Button;
	private UILabel labelAmount3;
	private GearDef Item3Def;
	private UILabel CurrencyLabel;
	private UISprite CurrencySprite;

	System.TimeSpan diff;
	private StoreItemDef storeItemDef;

	void Awake()
	{
		// The bundle is read once here, and every label, click and watched-story flag below uses
		// this same reference.
		currentBundle = BundleManager.CurrentBundle;

		container = transform.Find("containerBG");

		buttonClose = transform.Find("buttonClose").GetComponent<ButtonClosePopup>();
		// The close button is hidden until TransitionInCR finishes, so it cannot be used during
		// the intro, and a later close triggers the slide-out.
		buttonClose.secondaryAction += TransitionOut;

		Utils.SetActive(buttonClose.transform, false);

		merchant = container.transform.Find("Merchant");
		// Each final position is captured before the panel is moved to its start, so the tween can
		// return it to its layout spot.
		merchantFinalPos = merchant.transform.localPosition;
		merchantStartPos = new Vector3(-1000f, 709, 0f);
		merchant.transform.localPosition = merchantStartPos;

		slideOutStory = container.Find("slideOutStory");
		slideOutFinalPos = slideOutStory.localPosition;
		// Only x moves to -1228; y stays at the layout value so the panel slides horizontally.
		slideOutStartPos = new Vector3(-1228f, slideOutFinalPos.y, 0f);
		slideOutStory.transform.localPosition = slideOutStartPos;

		labelStory = Utils.GetChildLabel(slideOutStory, "labelStory");
		labelStory.text = currentBundle.desc;

		// The story label and its typewriter stay off until the panel has arrived, so typing
		// starts on screen.
		slideOutStory.gameObject.SetActive(false);
		labelStory.enabled = false;

		typeEffect = labelStory.transform.GetComponent<TypewriterEffect>();
		typeEffect.enabled = false;

		slideOutOffer = container.Find("slideOutOffer");
		Offer = slideOutOffer.Find("Offer");
		slideOutOfferFinalPos = slideOutOffer.transform.localPosition;
		slideOutOfferStartPos = new Vector3(-1228f, slideOutOfferFinalPos.y, 0f);
		slideOutOffer.transform.localPosition = slideOutOfferStartPos;

		Transform scroll = slideOutOffer.Find("Scroll");

		labelOfferTitle = Utils.GetChildLabel(scroll, "labelOfferTitle");
		labelOfferTitle.text = currentBundle.name;
		labelOfferTitle.enabled = false;

		typeEffectOfferTitle = labelOfferTitle.transform.GetComponent<TypewriterEffect>();
		typeEffectOfferTitle.enabled = false;

		buttonBuy = Offer.transform.Find("buttonBuy").GetComponent<ButtonBundleBuy>();
		labelButton = Utils.GetChildLabel(buttonBuy.transform, "labelButton");

		// *** Content Container ***
		ContentContainer = Offer.Find("ContentContainer");

		labelBonusText = Utils.GetChildLabel(ContentContainer, "labelBonusText");
		
		// Once the ad-removal purchase is saved, the bonus text is blanked.
		if ( SaveDataManager.Settings.purchaseRemovedAds )
		{
			labelBonusText.text = string.Empty;
		}

		// Item 1:
		// --------------------------------------------
		Item1 = Utils.GetChildSprite(ContentContainer.transform, "Item1");
		Item1Button = Utils.GetChildButton(ContentContainer.transform, "Item1");
		Item1Button.ClickCallback += ClickCallBackItem1;
		labelAmount1 = Utils.GetChildLabel(Item1.transform, "labelAmount");

		// A slot is filled only when both arrays have an entry at that index; otherwise Item1Def
		// stays null and the slot's click handler returns early.
		if( currentBundle.UseItemIds.Length > 0 && currentBundle.UseItemAmounts.Length > 0 )
		{
			UseItemDef def = Game.UseItemM.GetItemById( currentBundle.UseItemIds[0] );
			Item1Def = def;
			
			// For example, an amount of 5 shows as "x5".
			labelAmount1.text = "x" + currentBundle.UseItemAmounts[0].ToString();
			Item1.atlas = Game.UI.itemAtlas;
			Item1.spriteName = "itemIcon_" + def.id;
		}

		// Item 2:
		// --------------------------------------------
		Item2 = Utils.GetChildSprite(ContentContainer.transform, "Item2");

		Item2Button = Utils.GetChildButton(ContentContainer.transform, "Item2");
		Item2Button.ClickCallback += ClickCallBackItem2;

		labelAmount2 = Utils.GetChildLabel(Item2.transform, "labelAmount");

		if( currentBundle.UseItemIds.Length > 1 && currentBundle.UseItemAmounts.Length > 1 )
		{
			UseItemDef def = Game.UseItemM.GetItemById( currentBundle.UseItemIds[1] );
			Item2Def = def;
			labelAmount2.text = "x" + currentBundle.UseItemAmounts[1].ToString();
			Item2.atlas = Game.UI.itemAtlas;
			Item2.spriteName = "itemIcon_" + def.id;
		}


		// Item 3:
		// --------------------------------------------
		Item3 = Utils.GetChildSprite(ContentContainer.transform, "Item3");

		Item3Button = Utils.GetChildButton(ContentContainer.transform, "Item3");
		Item3Button.ClickCallback += ClickCallBackItem3;
		labelAmount3 = Utils.GetChildLabel(Item3.transform, "labelAmount");

		// The gear slot shows no amount, so its label is cleared.
		if( currentBundle.GearUnlockIds.Length > 0 )
		{ 
			GearDef def = Game.GearM.GetGearByID( currentBundle.GearUnlockIds[0] );
			Item3Def = def;

			labelAmount3.text = string.Empty;
			Item3.atlas = Game.UI.gearAtlas;
			Item3.spriteName = "gearIcon_" + def.id;
		}

		CurrencyLabel = Utils.GetChildLabel(ContentContainer.transform, "CurrencyLabel");
		CurrencySprite = Utils.GetChildSprite(CurrencyLabel.transform, "CurrencySprite");

		// Currency is fixed to Gold here, so the label shows the bundle's gold; for example, 500
		// gold shows "x500" with icon_coin.
		E.Currency currency = E.Currency.Gold;
		int rewardValue = 0;
		string spriteName = string.Empty;

		switch (currency)
		{
			case E.Currency.Gold:
				spriteName = "icon_coin";
				rewardValue = currentBundle.gold;
				break;

			case E.Currency.Epic:
				spriteName = "icon_epic";
				rewardValue = currentBundle.epicCoins;
				break;

			case E.Currency.Tickets:
				spriteName = "icon_petorb";
				rewardValue = currentBundle.challengeTickets;
				break;

			case E.Currency.Orbs:
				spriteName = "icon_challengeTickets";
				rewardValue = currentBundle.petOrbs;
				break;

			case E.Currency.Perks:
				spriteName = "icon_perkPoint";
				rewardValue = currentBundle.perkPoints;
				break;

			default:
				spriteName = "icon_coin";
				rewardValue = currentBundle.gold;
				break;
		}

		CurrencyLabel.text = "x" + rewardValue;
		CurrencySprite.spriteName = spriteName;

		// A price is only shown for unpurchased bundles that have a store item, where -1 means
		// none. Without purchase support the button gets fixed text, and neither storeItem nor the
		// purchase callback is set.
		if( !currentBundle.Purchased && currentBundle.storeItemId != -1 )
		{
			storeItemDef = Game.StoreItemM.GetDefById( currentBundle.storeItemId );

			if( UnityServices.CanPurchase() )
			{
				GameProduct product = UnityServices.GetProduct( storeItemDef.bundleName );

				labelButton.text = product.localizedPrice;
				buttonBuy.storeItem = storeItemDef;

				// Subscribe to purchase callback
				buttonBuy.onPurchaseCallBack += OnPurchaceCallBack;
			}
			else
			{
				labelButton.text = "$N.CNT";
			}
		}

		TransitionIn();
	}

	/// <summary>
	/// The coroutine is started by name, so the string must match the method name.
	/// </summary>
	void OnPurchaceCallBack()
	{
		StartCoroutine("BoughtCR");
	}

	/// <summary>
	/// Once bought, the buy button is disabled and its okay click is routed to TransitionOut. The
	/// player panel is also re-initialised; the closing wait has nothing after it.
	/// </summary>
	IEnumerator BoughtCR()
	{
		buttonBuy.enabled = false;
		buttonBuy.onOkayClick += TransitionOut;
		labelButton.text = "OKAY";
		Game.UI.panelPlayer.Init();

		yield return new WaitForSeconds(2.0f);
	}
	
	/// <summary>
	/// Both transitions start their coroutines by name, which must match the method names below.
	/// </summary>
	private void TransitionIn()
	{
		StartCoroutine("TransitionInCR");
	}
	
	private void TransitionOut()
	{
		StartCoroutine("TransitionOutCR");
	}

	/// <summary>
	/// Filling the popup relies on the fields that PopupBundleInfo.Awake caches.
	/// </summary>
	private void ClickCallBackItem1()
	{
		// A slot the bundle leaves empty has no details to show.
		if (Item1Def == null)
		{
			return;
		}
		PopupBundleInfo popup = Game.PopupM.SetActivePopup(E.PopupList.BundleInfo, false, false, null ).gameObject.GetComponent<PopupBundleInfo>();
		popup.labelItemName.text = Item1Def.name;
		popup.labelAccessoryDesc.text = Item1Def.FinalDesc;
		// Index 0 matches the entry Awake used for this slot.
		popup.labelAmount.text = "x" + currentBundle.UseItemAmounts[0].ToString();
		popup.spriteItem.atlas = Game.UI.itemAtlas;
		popup.spriteItem.spriteName = "itemIcon_" + Item1Def.id;
	}

	private void ClickCallBackItem2()
	{
		// A slot the bundle leaves empty has no details to show.
		if (Item2Def == null)
		{
			return;
		}
		PopupBundleInfo popup = Game.PopupM.SetActivePopup(E.PopupList.BundleInfo, false, false, null ).gameObject.GetComponent<PopupBundleInfo>();
		popup.labelItemName.text = Item2Def.name;
		popup.labelAccessoryDesc.text = Item2Def.FinalDesc;
		popup.labelAmount.text = "x" + currentBundle.UseItemAmounts[1].ToString();
		popup.spriteItem.atlas = Game.UI.itemAtlas;
		popup.spriteItem.spriteName = "itemIcon_" + Item2Def.id;
	}

	private void ClickCallBackItem3()
	{
		// A slot the bundle leaves empty has no details to show.
		if (Item3Def == null)
		{
			return;
		}
		String finalAttribString = string.Empty;

		// Each attribute adds a line like " \n name [00ff00]+12[-]", where the NGUI colour tags
		// show the bonus in green.
		foreach( KeyValuePair<E.Attribs, GearAttrib> kvp in Item3Def.attribsD )
		{
			float amount = Game.UI.GetAttribDisplayValue( kvp.Key, kvp.Value.Value );
			string attrib = GameDetails.attribBonusText[(int)kvp.Key];
			finalAttribString = finalAttribString + " \n " + attrib + " [00ff00]+" + amount + "[-]";
		}

		PopupBundleInfo popup = Game.PopupM.SetActivePopup(E.PopupList.BundleInfo, false, false, null ).gameObject.GetComponent<PopupBundleInfo>();
		popup.labelItemName.text = Item3Def.name;
		popup.labelAccessoryDesc.text = Item3Def.desc + finalAttribString;
		popup.labelAmount.text = string.Empty;
		popup.spriteItem.atlas = Game.UI.gearAtlas;
		popup.spriteItem.spriteName = "gearIcon_" + Item3Def.id;
	}

	
	/// <summary>
	/// The merchant slides in for 0.7 s. While the story is unwatched, its panel slides in, types
	/// for 3 s, is marked watched and slides back out. Then the offer slides in, its title starts
	/// typing, and the close button appears.
	/// </summary>
	IEnumerator TransitionInCR()
	{
		yield return StartCoroutine( Utils.Move(merchant, merchant.localPosition, merchantFinalPos, .7f, CurveIn, false ) );

		if (!currentBundle.watchedStory)
		{
			slideOutStory.gameObject.SetActive(true);
			yield return StartCoroutine( Utils.Move(slideOutStory, slideOutStory.localPosition, slideOutFinalPos, .7f, CurveIn, false ) );

			labelStory.enabled = true;
			typeEffect.enabled = true;

			yield return new WaitForSeconds(3f);
			// The flag is set before the slide-out, so later openings of this bundle skip straight
			// to the offer.
			currentBundle.watchedStory = true;

			yield return StartCoroutine( Utils.Move(slideOutStory, slideOutStory.localPosition, slideOutStartPos, .7f, CurveOut, false ) );
			Utils.SetActive(slideOutStory, false);
		}

		yield return StartCoroutine( Utils.Move(slideOutOffer, slideOutOffer.localPosition, slideOutOfferFinalPos, .7f, CurveIn, false ) );

		labelOfferTitle.enabled = true;
		typeEffectOfferTitle.enabled = true;
		buttonClose.gameObject.SetActive(true);

		yield return null;
	}

	/// <summary>
	/// The slide-outs take 0.2 s each, and the popup is removed only from the callback passed to
	/// the merchant's move.
	/// </summary>
	IEnumerator TransitionOutCR()
	{
		yield return StartCoroutine( Utils.Move(slideOutOffer, slideOutOffer.localPosition, slideOutOfferStartPos, .2f, CurveOut, false ) );

		yield return StartCoroutine( Utils.Move(merchant, merchant.localPosition, merchantStartPos, .2f, CurveOut, false, 0, ()=>
        {
			Game.PopupM.RemoveActivePopup();
		} ) );
	}

	private void OnDestroy()
	{
		// The player's bundleOffer is passed by ref, so the check can replace it when the popup is
		// destroyed.
		BundleManager.BundlesCheck(ref Game.PlayerM.CurPlayer.bundleOffer);
	}
}
