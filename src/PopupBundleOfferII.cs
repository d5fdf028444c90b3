/*
 * Shows a single bundle offer taken from BundleManager.CurrentBundle. Awake caches the popup's
 * children, records each panel's laid-out position as its final position and parks the panels
 * offscreen, then fills in the story text, item slots, currency amounts and buy price before
 * starting the entrance. TransitionInCR slides in the merchant, plays the story panel if the
 * bundle's watchedStory is false, then slides in the offer and only then reveals the close button.
 * Closing, from that button or from the OKAY button after a purchase, runs TransitionOutCR, which
 * slides everything back out and removes the popup; on destroy the player's bundle offer is
 * rechecked.
 */
using UnityEngine;
using System.Collections;

public class PopupBundleOfferII : MonoBehaviour {

	/// <summary>
	/// Parent named containerBG; the merchant, story and offer panels are all looked up beneath it.
	/// </summary>
	Transform container;

	BundleDef currentBundle;
	ButtonClosePopup buttonClose;

	Transform merchant;
	/// <summary>
	/// Final positions are read from the scene layout in Awake; start positions are offscreen spots
	/// the panels are moved to before animating in, and back to on exit.
	/// </summary>
	Vector3 merchantFinalPos;
	Vector3 merchantStartPos;

	Transform slideOutStory;
	Vector3 slideOutFinalPos;
	Vector3 slideOutStartPos;

	Transform slideOutOffer;
	/// <summary>
	/// Child of slideOutOffer holding the buy button, value label and item content, so all of them
	/// slide in with the offer panel.
	/// </summary>
	Transform Offer;
	Transform ContentContainer;
	Vector3 slideOutOfferFinalPos;
	Vector3 slideOutOfferStartPos;

	UILabel labelStory;
	TypewriterEffect typeEffect;

	UILabel labelOfferTitle;
	TypewriterEffect typeEffectOfferTitle;

	ButtonBundleBuy buttonBuy;
	UILabel labelButton;
	UILabel labelBonusText;

	UISprite Item1;
	ButtonNGUI Item1Button;
	UILabel labelAmount1;
	/// <summary>
	/// Each item def stays null when the bundle has nothing for that slot; the click handlers check
	/// this before opening the info popup.
	/// </summary>
	UseItemDef Item1Def;

	UISprite Item2;
	ButtonNGUI Item2Button;
	UILabel labelAmount2;
	UseItemDef Item2Def;

	UISprite Item3;
	ButtonNGUI Item3Button;
	UILabel labelAmount3;
	GearDef Item3Def;

	UILabel CurrencyLabel;
	UISprite CurrencySprite;

	UILabel CurrencyLabel2;
	UISprite CurrencySprite2;

	System.TimeSpan diff;
	UILabel valueLabel;
	StoreItemDef storeItemDef;

	#region Messages
	void Awake(){

		// Read once here; the slots, click handlers and the watchedStory flag all work on this
		// same bundle.
		currentBundle = BundleManager.CurrentBundle;

		container = transform.Find("containerBG");
		buttonClose = transform.Find("buttonClose").GetComponent<ButtonClosePopup>();

		// The close button's secondary action plays the slide-out animation; the button itself
		// stays hidden until TransitionInCR has finished.
		buttonClose.secondaryAction += TransitionOut;

		Utils.SetActive (buttonClose.transform, false);

		merchant = container.transform.Find("Merchant");
		merchantFinalPos = merchant.transform.localPosition;
		// The story and offer panels start at a different x but keep their final y, while the
		// merchant starts at a fixed point.
		merchantStartPos = new Vector3(-1000,709,0);
		merchant.transform.localPosition = merchantStartPos;

		slideOutStory = container.Find("slideOutStory");
		slideOutFinalPos = slideOutStory.localPosition;
		slideOutStartPos = new Vector3(-1228,slideOutFinalPos.y,0);
		slideOutStory.transform.localPosition = slideOutStartPos;
		labelStory = Utils.GetChildLabel(slideOutStory, "labelStory");
		labelStory.text = currentBundle.desc;
		// The story panel, its label and its typewriter stay off until TransitionInCR has slid the
		// panel into place, and are turned on only if the story hasn't been watched.
		slideOutStory.gameObject.SetActive(false);
		labelStory.enabled = false;
		typeEffect = labelStory.transform.GetComponent<TypewriterEffect>();
		typeEffect.enabled = false;

		slideOutOffer = container.Find("slideOutOffer");
		Offer = slideOutOffer.Find("Offer");
		slideOutOfferFinalPos = slideOutOffer.transform.localPosition;
		slideOutOfferStartPos = new Vector3(-1228,slideOutOfferFinalPos.y,0);
		slideOutOffer.transform.localPosition = slideOutOfferStartPos;
		labelOfferTitle = Utils.GetChildLabel (slideOutOffer.Find ("Scroll"), "labelOfferTitle");
		labelOfferTitle.text = currentBundle.name;

		// The offer title and its typewriter are likewise enabled only after the offer panel
		// finishes sliding in.
		labelOfferTitle.enabled = false;
		typeEffectOfferTitle = labelOfferTitle.transform.GetComponent<TypewriterEffect>();
		typeEffectOfferTitle.enabled = false;

		buttonBuy = Offer.transform.Find("buttonBuy").GetComponent<ButtonBundleBuy>();
		labelButton = Utils.GetChildLabel(buttonBuy.transform,"labelButton");

		ContentContainer = Offer.Find("ContentContainer");
		labelBonusText = Utils.GetChildLabel(ContentContainer, "labelBonusText");

		//hide text if purchased remove ads
		if (SaveDataManager.Settings.purchaseRemovedAds)
			labelBonusText.text = string.Empty;

		valueLabel = Offer.Find("Over20Value").Find("labelValue").GetComponent<UILabel>();

		// All three slots are wired to their click handlers even when left empty; slots 1 and 2
		// show use items at index 0 and 1, slot 3 the first gear unlock.
		Item1 = Utils.GetChildSprite(ContentContainer.transform, "Item1");
		Item1Button = Utils.GetChildButton(ContentContainer.transform, "Item1");
		Item1Button.ClickCallback += ClickCallBackItem1;
		labelAmount1 = Utils.GetChildLabel(Item1.transform, "labelAmount");

		//a bundle can have multiple use items
		if (currentBundle.UseItemIds.Length > 0 && currentBundle.UseItemAmounts.Length > 0) {
			// The slot is filled only when both the id and amount arrays reach this index, so a
			// bundle with ids but no amounts leaves it blank. The sprite name is itemIcon_ plus
			// the id, so id 7 gives itemIcon_7.
			UseItemDef useItemDef = Game.UseItemM.GetItemById(currentBundle.UseItemIds [0]);
			Item1Def = useItemDef;
			labelAmount1.text = "x" + currentBundle.UseItemAmounts [0].ToString ();
			Item1.atlas = Game.UI.itemAtlas;
			Item1.spriteName = "itemIcon_" + useItemDef.id;
		}

		Item2 = Utils.GetChildSprite(ContentContainer.transform, "Item2");
		Item2Button = Utils.GetChildButton(ContentContainer.transform, "Item2");
		Item2Button.ClickCallback += ClickCallBackItem2;
		labelAmount2 = Utils.GetChildLabel(Item2.transform, "labelAmount");

		if (currentBundle.UseItemIds.Length > 1 && currentBundle.UseItemAmounts.Length > 1) {
			UseItemDef useItemDef = Game.UseItemM.GetItemById(currentBundle.UseItemIds [1]);
			Item2Def = useItemDef;
			labelAmount2.text = "x" + currentBundle.UseItemAmounts [1].ToString ();
			Item2.atlas = Game.UI.itemAtlas;
			Item2.spriteName = "itemIcon_" + useItemDef.id;
		}

		Item3 = Utils.GetChildSprite(ContentContainer.transform, "Item3");
		Item3Button = Utils.GetChildButton(ContentContainer.transform, "Item3");
		Item3Button.ClickCallback += ClickCallBackItem3;
		labelAmount3 = Utils.GetChildLabel(Item3.transform, "labelAmount");

		if (currentBundle.GearUnlockIds.Length > 0) {
			GearDef gearDef = Game.GearM.GetGearByID (currentBundle.GearUnlockIds [0]);
			Item3Def =  gearDef;
			// Gear has no amount, so the count label is cleared; the icon comes from the gear
			// atlas as gearIcon_ plus the id.
			labelAmount3.text = string.Empty;
			Item3.atlas = Game.UI.gearAtlas;
			Item3.spriteName = "gearIcon_"+gearDef.id;
		}

		CurrencyLabel = Utils.GetChildLabel(ContentContainer.transform,"CurrencyLabel");
		CurrencySprite = Utils.GetChildSprite(CurrencyLabel.transform,"CurrencySprite");

		CurrencyLabel2 = Utils.GetChildLabel(ContentContainer.transform,"CurrencyLabel2");
		CurrencySprite2 = Utils.GetChildSprite(CurrencyLabel2.transform,"CurrencySprite2");

		int goldAmt = currentBundle.gold;
		int epicCoinsAmt = currentBundle.epicCoins;
		string goldIcon = "icon_coin";
		string epicCoinIcon = "tabiconEpic_active";


		// Amounts are shown as they are with an x prefix, so a bundle with 0 gold still shows x0.
		CurrencyLabel.text = "x" + goldAmt;
		CurrencySprite.spriteName = goldIcon;
		CurrencyLabel2.text = "x" + epicCoinsAmt;
		CurrencySprite2.spriteName = epicCoinIcon;

		// NGUI colour markup: [00ff00] turns the amount green and [-] ends it, so a value of 20
		// renders as Over $20 Value! with $20 in green.
		valueLabel.text = string.Format("Over [00ff00]${0}[-] Value!", currentBundle.value);

		//Check if bundle is not purchased and has a store item ref
		if (!currentBundle.Purchased && currentBundle.storeItemId != -1) {
			// A bundle already purchased, or with storeItemId -1, skips this block, so the button
			// keeps its prefab label and gets no store item or purchase callback.
			storeItemDef = Game.StoreItemM.GetDefById (currentBundle.storeItemId);
			
			if (UnityServices.CanPurchase ()) {
				// The product is found by the store item's bundleName and its localized price
				// becomes the button text; only this branch attaches the purchase callback.
				GameProduct product = UnityServices.GetProduct (storeItemDef.bundleName);
				labelButton.text = product.localizedPrice;
				buttonBuy.storeItem = storeItemDef;
				buttonBuy.onPurchaseCallBack += OnPurchaceCallBack;
			} 
			else {
				// When purchasing isn't available, a fixed text is shown and no store item is
				// attached to the button.
				labelButton.text = "$N.CNT";
			}
		} 
		// Runs after every panel has been parked offscreen, since TransitionInCR moves each one
		// from its current position.
		TransitionIn ();
	}

	void OnPurchaceCallBack() {
		StartCoroutine ("BoughtCR");
	}

	/// <summary>
	/// After a purchase the buy component is disabled, the OKAY click is routed to TransitionOut
	/// and the player panel is refreshed with Init(null).
	/// </summary>
	IEnumerator BoughtCR() {
		buttonBuy.enabled = false;
		buttonBuy.onOkayClick += TransitionOut;
		labelButton.text = "OKAY";
		Game.UI.panelPlayer.Init (null);
		yield return new WaitForSeconds (2);
	}

	void TransitionIn() {
		StartCoroutine ("TransitionInCR");
	}
	void TransitionOut() {
		StartCoroutine("TransitionOutCR");
	}

	/// <summary>
	/// Opens the shared BundleInfo popup filled from slot 1's use item and the bundle's first
	/// amount.
	/// </summary>
	void ClickCallBackItem1() {
		// A slot the bundle leaves empty has no details to show.
		if (Item1Def == null)
			return;
		PopupBundleInfo popupBundleInfo = Game.PopupM.SetActivePopup (E.PopupList.BundleInfo, false, false).gameObject.GetComponent<PopupBundleInfo>();
		popupBundleInfo.labelItemName.text = Item1Def.name;
		popupBundleInfo.labelAccessoryDesc.text = Item1Def.FinalDesc;
		popupBundleInfo.labelAmount.text = "x" + currentBundle.UseItemAmounts [0].ToString ();
		popupBundleInfo.spriteItem.atlas = Game.UI.itemAtlas;
		popupBundleInfo.spriteItem.spriteName = "itemIcon_" + Item1Def.id;
	}

	/// <summary>
	/// Same as slot 1, but reads index 1 of the bundle's amounts.
	/// </summary>
	void ClickCallBackItem2() {
		// A slot the bundle leaves empty has no details to show.
		if (Item2Def == null)
			return;
		PopupBundleInfo popupBundleInfo = Game.PopupM.SetActivePopup(E.PopupList.BundleInfo,false,false).gameObject.GetComponent<PopupBundleInfo>();
		popupBundleInfo.labelItemName.text = Item2Def.name;
		popupBundleInfo.labelAccessoryDesc.text = Item2Def.FinalDesc;
		popupBundleInfo.labelAmount.text = "x" + currentBundle.UseItemAmounts [1].ToString ();
		popupBundleInfo.spriteItem.atlas = Game.UI.itemAtlas;
		popupBundleInfo.spriteItem.spriteName = "itemIcon_" + Item2Def.id;
	}

	void ClickCallBackItem3() {
		// A slot the bundle leaves empty has no details to show.
		if (Item3Def == null)
			return;
		// Each gear attribute adds a line holding its name and a green +value, so a gear with two
		// attributes gets two lines after its description. The name is found by casting the
		// attribute key to int as an index into attribBonusText.
		string attribStr = string.Empty;
		foreach(var entry in Item3Def.attribsD) {
			float attribValue = Game.UI.GetAttribDisplayValue(entry.Key,entry.Value.Value,false);
			string attribName = GameDetails.attribBonusText[(int)entry.Key];
			attribStr += " \n " + attribName + " [00ff00]+" + attribValue + "[-]";
		}
		
		PopupBundleInfo popupBundleInfo = Game.PopupM.SetActivePopup(E.PopupList.BundleInfo,false,false).gameObject.GetComponent<PopupBundleInfo>();
		popupBundleInfo.labelItemName.text = Item3Def.name;
		popupBundleInfo.labelAccessoryDesc.text = Item3Def.desc + attribStr;
		popupBundleInfo.labelAmount.text = string.Empty;
		popupBundleInfo.spriteItem.atlas = Game.UI.gearAtlas;
		popupBundleInfo.spriteItem.spriteName = "gearIcon_" + Item3Def.id;
	}

	#region Coroutines
	IEnumerator TransitionInCR() {

		// Each Utils.Move is awaited, so the steps run strictly one after another: merchant,
		// optional story, then offer, each over 0.7 seconds.
		yield return StartCoroutine (Utils.Move(merchant,merchant.localPosition, merchantFinalPos, 0.7f, Game.curves.transIn));
		//optional story dialogue
		if (!currentBundle.watchedStory) {
			slideOutStory.gameObject.SetActive(true);
			yield return StartCoroutine (Utils.Move(slideOutStory, slideOutStory.localPosition, slideOutFinalPos, 0.7f, Game.curves.transIn));
			labelStory.enabled = true;
			typeEffect.enabled = true;
			yield return new WaitForSeconds(3f);
			// The flag is set only after the story has shown for 3 seconds, and while it is true
			// later openings of this bundle skip the story.
			currentBundle.watchedStory = true;

			yield return StartCoroutine (Utils.Move(slideOutStory,slideOutStory.localPosition, slideOutStartPos, 0.7f, Game.curves.transOut));
			Utils.SetActive(slideOutStory.transform,false);
		}

		yield return StartCoroutine (Utils.Move(slideOutOffer, slideOutOffer.localPosition, slideOutOfferFinalPos, 0.7f, Game.curves.transIn));
		labelOfferTitle.enabled = true;
		typeEffectOfferTitle.enabled = true;
		// The close button appears only once the offer is in place, so it cannot start
		// TransitionOut during the entrance.
		buttonClose.gameObject.SetActive (true);
		yield return null;
	}

	IEnumerator TransitionOutCR() {
		// Exit reverses the entrance in 0.2-second steps: offer out, then merchant out, and the
		// callback given to the merchant's move removes this popup through the popup manager.
		yield return StartCoroutine (Utils.Move(slideOutOffer,slideOutOffer.localPosition, slideOutOfferStartPos, 0.2f, Game.curves.transOut));
		yield return StartCoroutine (Utils.Move(merchant,merchant.localPosition, merchantStartPos, 0.2f, Game.curves.transOut, delegate{
				Game.PopupM.RemoveActivePopup(false);}));

	}
	#endregion

	#endregion

	private void OnDestroy() {
		// bundleOffer is passed by ref, so BundlesCheck can replace the player's current offer
		// once this popup is destroyed.
		BundleManager.BundlesCheck (ref Game.PlayerM.CurPlayer.bundleOffer);
	}
}
