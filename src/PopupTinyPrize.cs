/*
 * Shows a small prize card for either a currency amount or a use item. The card slides in from the
 * right and slides out again on Okay or on back-out. Awake fills the public widget fields from the
 * component map, sets the shared on-screen and hidden positions, parks the card off screen and
 * wires Okay to TransOut. Each SetContents method hides the other content widget, fills the titles
 * and amount labels, then starts the slide in. The slide out gives the popup manager's removal
 * call to the move as its delegate.
 */
using System.Collections;
using UnityEngine;

public class PopupTinyPrize : MonoBehaviour
{
	[System.NonSerialized]
	private System.Collections.Generic.Dictionary<string, UnityEngine.Component> components;

	[System.NonSerialized]
	public ButtonNGUI Okay_ButtonNGUI;

	[System.NonSerialized]
	public UILabel Title_UILabel;

	[System.NonSerialized]
	public UILabel SubTitle_UILabel;

	[System.NonSerialized]
	public UILabel Currency_Amount_UILabel;

	[System.NonSerialized]
	public UILabel Item_Name_UILabel;

	[System.NonSerialized]
	public UILabel Item_Desc_UILabel;

	[System.NonSerialized]
	public UILabel Item_Amount_UILabel;

	[System.NonSerialized]
	public UILabel Okay_Label_UILabel;

	[System.NonSerialized]
	public UISprite spriteClickShield_UISprite;

	[System.NonSerialized]
	public UISprite BG_UISprite;

	[System.NonSerialized]
	public UISprite SubTitleBG_UISprite;

	[System.NonSerialized]
	public UISprite Currency_Icon_UISprite;

	[System.NonSerialized]
	public UISprite Currency_Filligree_0_UISprite;

	[System.NonSerialized]
	public UISprite Currency_Filligree_1_UISprite;

	[System.NonSerialized]
	public UISprite Item_Dim_UISprite;

	[System.NonSerialized]
	public UISprite Item_BG_UISprite;

	[System.NonSerialized]
	public UISprite Item_Icon_UISprite;

	[System.NonSerialized]
	public UISprite Item_Frame_UISprite;

	[System.NonSerialized]
	public UISprite Okay_UISprite;

	[System.NonSerialized]
	public UISprite Okay_Highlight_UISprite;

	[System.NonSerialized]
	public UIWidget Currency_UIWidget;

	[System.NonSerialized]
	public UIWidget Item_UIWidget;

	/// <summary>
	/// This is the time argument for both slides. Being static, a change to it affects every
	/// instance.
	/// </summary>
	public static float windowTransSpeed = 0.25f;

	/// <summary>
	/// Both positions are static, shared by all instances, and reset on each Awake: zero on screen,
	/// and 1500 to the right when hidden.
	/// </summary>
	private static Vector3 mainPosition;

	private static Vector3 hiddenPosition;

	private void Awake()
	{
		Game.DicAll(this.gameObject, out this.components);
		this.Okay_ButtonNGUI = this.components["Okay_ButtonNGUI"] as ButtonNGUI;
		this.Title_UILabel = this.components["Title_UILabel"] as UILabel;
		this.SubTitle_UILabel = this.components["SubTitle_UILabel"] as UILabel;
		this.Currency_Amount_UILabel = this.components["Currency_Amount_UILabel"] as UILabel;
		this.Item_Name_UILabel = this.components["Item_Name_UILabel"] as UILabel;
		this.Item_Desc_UILabel = this.components["Item_Desc_UILabel"] as UILabel;
		this.Item_Amount_UILabel = this.components["Item_Amount_UILabel"] as UILabel;
		this.Okay_Label_UILabel = this.components["Okay_Label_UILabel"] as UILabel;
		this.spriteClickShield_UISprite = this.components["spriteClickShield_UISprite"] as UISprite;
		this.BG_UISprite = this.components["BG_UISprite"] as UISprite;
		this.SubTitleBG_UISprite = this.components["SubTitleBG_UISprite"] as UISprite;
		this.Currency_Icon_UISprite = this.components["Currency_Icon_UISprite"] as UISprite;
		this.Currency_Filligree_0_UISprite = this.components["Currency_Filligree_0_UISprite"] as UISprite;
		this.Currency_Filligree_1_UISprite = this.components["Currency_Filligree_1_UISprite"] as UISprite;
		this.Item_Dim_UISprite = this.components["Item_Dim_UISprite"] as UISprite;
		this.Item_BG_UISprite = this.components["Item_BG_UISprite"] as UISprite;
		this.Item_Icon_UISprite = this.components["Item_Icon_UISprite"] as UISprite;
		this.Item_Frame_UISprite = this.components["Item_Frame_UISprite"] as UISprite;
		this.Okay_UISprite = this.components["Okay_UISprite"] as UISprite;
		this.Okay_Highlight_UISprite = this.components["Okay_Highlight_UISprite"] as UISprite;
		this.Currency_UIWidget = this.components["Currency_UIWidget"] as UIWidget;
		this.Item_UIWidget = this.components["Item_UIWidget"] as UIWidget;
		mainPosition = Vector3.zero;
		hiddenPosition = new Vector3(1500f, 0f, 0f);
		// Parked off screen at Awake, so the card stays out of view until a SetContents call
		// slides it in.
		base.transform.localPosition = hiddenPosition;
		this.Okay_ButtonNGUI.ClickCallback = this.TransOut;
	}

	public void SetContentsCurrency(E.Currency currency, int amount, string title, string subtitle)
	{
		// Hides the item widget so only the currency block shows; the currency widget itself is
		// not switched on here.
		this.Item_UIWidget.gameObject.SetActive(false);
		this.Title_UILabel.text = title;
		this.SubTitle_UILabel.text = subtitle;
		// The amount is shown with an x prefix and no grouping, so 250 gives "x250".
		this.Currency_Amount_UILabel.text = "x" + amount.ToString();
		// Stays empty for any currency without a case, which leaves the icon blank.
		string spriteName = string.Empty;
		switch (currency)
		{
		case E.Currency.Gold:
			spriteName = "icon_coin";
			break;
		case E.Currency.Epic:
			spriteName = "icon_epicCoin";
			break;
		case E.Currency.Tickets:
			spriteName = "icon_challengeTickets";
			break;
		case E.Currency.Orbs:
			spriteName = "icon_petorb";
			break;
		case E.Currency.Perks:
			spriteName = "icon_perkPoint";
			break;
		// Only XP resizes the icon, to 64 by 64 at scale 2. The other cases leave the sprite's
		// current size and scale untouched.
		case E.Currency.XP:
			spriteName = "Bonus_XP_Icon";
			this.Currency_Icon_UISprite.SetDimensions(64, 64);
			this.Currency_Icon_UISprite.transform.localScale = new Vector3(2f, 2f);
			break;
		}
		this.Currency_Icon_UISprite.spriteName = spriteName;
		this.TransIn();
	}

	public void SetContentsItem(UseItemDef def, int amount, string title, string subtitle)
	{
		this.Currency_UIWidget.gameObject.SetActive(false);
		this.Title_UILabel.text = title;
		this.SubTitle_UILabel.text = subtitle;
		this.Item_Amount_UILabel.text = "x" + amount.ToString();
		this.Item_Name_UILabel.text = def.name;
		this.Item_Desc_UILabel.text = Game.UseItemM.GetItemDesc(def.id);
		// Item icons are looked up in the UI atlas by "itemIcon_" plus the item id, so id 12 gives
		// "itemIcon_12".
		this.Item_Icon_UISprite.atlas = Game.UI.uiAtlas;
		this.Item_Icon_UISprite.spriteName = "itemIcon_" + def.id;
		this.TransIn();
	}

	private void Update()
	{
		// When back-out applies to this popup, it goes through the Okay button's OnClick, the same
		// path as a tap.
		if (Game.CanBackOutPopup(base.gameObject))
		{
			this.Okay_ButtonNGUI.OnClick();
		}
	}

	public void TransIn()
	{
		this.StartCoroutine(this.TransInCR());
	}

	public void TransOut()
	{
		this.StartCoroutine(this.TransOutCR());
	}

	private IEnumerator TransInCR()
	{
		// Waits for the slide in to finish, then one more frame.
		yield return this.StartCoroutine(Utils.Move(base.transform, PopupTinyPrize.hiddenPosition, PopupTinyPrize.mainPosition, PopupTinyPrize.windowTransSpeed, Game.curves.transIn, false, 0f, null));
		yield return null;
	}

	private IEnumerator TransOutCR()
	{
		// The move is started but not awaited. Its delegate removes the active popup, and this
		// coroutine itself ends after one frame.
		this.StartCoroutine(Utils.Move(base.transform, PopupTinyPrize.mainPosition, PopupTinyPrize.hiddenPosition, PopupTinyPrize.windowTransSpeed, Game.curves.transOut, false, 0f, delegate
		{
			Game.PopupM.RemoveActivePopup(false);
		}));
		yield return null;
	}
}
