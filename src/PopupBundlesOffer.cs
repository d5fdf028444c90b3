/*
 * Lists up to three starter bundles the player hasn't bought, stacking a large card for the third
 * and small cards for the second and first inside Main_Transform. Awake fills the component fields
 * from a name-to-component map and makes the close button start the exit unless a transition is
 * running. CanShow lets callers check whether any of the three bundles is still unbought;
 * SetContent then builds the cards, sizes and moves the background, and starts TransInCR, which
 * slides the group in and plays each card's own entrance in turn. TransOutCR fades the shield,
 * slides the group away and removes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupBundlesOffer : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake from the InstaFinderUtils map; being NonSerialized, they are not saved by
	/// Unity, which is why OnDrawGizmos may have to refill them.
	/// </summary>
	[System.NonSerialized]
	public BoxCollider spriteClickShield_BoxCollider;
	[System.NonSerialized]
	public BoxCollider buttonClose_BoxCollider;
	[System.NonSerialized]
	public ButtonClosePopup buttonClose_ButtonClosePopup;
	[System.NonSerialized]
	public PopupBundlesOffer popupBundlesOffer_PopupBundlesOffer;
	[System.NonSerialized]
	public Rigidbody popupBundlesOffer_Rigidbody;
	[System.NonSerialized]
	public ScaleToScreenNGUI spriteClickShield_ScaleToScreenNGUI;
	[System.NonSerialized]
	public Transform popupBundlesOffer_Transform;
	[System.NonSerialized]
	public Transform spriteClickShield_Transform;
	[System.NonSerialized]
	public Transform Main_Transform;
	[System.NonSerialized]
	public Transform BG_Transform;
	[System.NonSerialized]
	public Transform buttonClose_Transform;
	[System.NonSerialized]
	public Transform closeIcon_Transform;
	[System.NonSerialized]
	public Transform closeHighlight_Transform;
	[System.NonSerialized]
	public Transform Title_Transform;
	[System.NonSerialized]
	public UILabel Title_UILabel;
	[System.NonSerialized]
	public UIPanel popupBundlesOffer_UIPanel;
	[System.NonSerialized]
	public UISprite spriteClickShield_UISprite;
	[System.NonSerialized]
	public UISprite BG_UISprite;
	[System.NonSerialized]
	public UISprite buttonClose_UISprite;
	[System.NonSerialized]
	public UISprite closeIcon_UISprite;
	[System.NonSerialized]
	public UISprite closeHighlight_UISprite;
	public CmpSmlBundleOffer smlBundleOfferPrefab;
	public CmpLrgBundleOffer lrgBundleOfferPrefab;
	public CmpBundleItem bundleItem;
	/// <summary>
	/// topY is the offset above Main_Transform's local position where the first card is placed;
	/// cmpSmallAmount and cmpLargeAmount are the background heights added per small or large card.
	/// </summary>
	public float topY;
	public int cmpSmallAmount;
	public int cmpLargeAmount;
	
	/// <summary>
	/// True while TransInCR or TransOutCR runs; the close action ignores clicks during that time.
	/// </summary>
	[System.NonSerialized]
	public bool inTransition;
	[System.NonSerialized]
	public CmpSmlBundleOffer offer1;
	[System.NonSerialized]
	public CmpSmlBundleOffer offer2;
	[System.NonSerialized]
	public CmpLrgBundleOffer offer3;
	/// <summary>
	/// Set by SetContent and read by TransInCR, so SetContent has to run first, and it starts
	/// TransInCR itself.
	/// </summary>
	bool hasBundle1;
	bool hasBundle2;
	bool hasBundle3;
	
	public int cmpSpacingPixels = 10;
	public int bgSpacingPixels = 10;
	void Awake()
	{
		Dictionary<string, Component> mapping;
		// Builds the map from this gameObject; each Set then assigns the field stored under its
		// key.
		InstaFinderUtils.Dic(gameObject, out mapping);
		InstaFinderUtils.Set(ref spriteClickShield_BoxCollider, "spriteClickShield_BoxCollider", mapping);
		InstaFinderUtils.Set(ref buttonClose_BoxCollider, "buttonClose_BoxCollider", mapping);
		InstaFinderUtils.Set(ref buttonClose_ButtonClosePopup, "buttonClose_ButtonClosePopup", mapping);
		InstaFinderUtils.Set(ref popupBundlesOffer_PopupBundlesOffer, "popupBundlesOffer_PopupBundlesOffer", mapping);
		InstaFinderUtils.Set(ref popupBundlesOffer_Rigidbody, "popupBundlesOffer_Rigidbody", mapping);
		InstaFinderUtils.Set(ref spriteClickShield_ScaleToScreenNGUI, "spriteClickShield_ScaleToScreenNGUI", mapping);
		InstaFinderUtils.Set(ref popupBundlesOffer_Transform, "popupBundlesOffer_Transform", mapping);
		InstaFinderUtils.Set(ref spriteClickShield_Transform, "spriteClickShield_Transform", mapping);
		InstaFinderUtils.Set(ref Main_Transform, "Main_Transform", mapping);
		InstaFinderUtils.Set(ref BG_Transform, "BG_Transform", mapping);
		InstaFinderUtils.Set(ref buttonClose_Transform, "buttonClose_Transform", mapping);
		InstaFinderUtils.Set(ref closeIcon_Transform, "closeIcon_Transform", mapping);
		InstaFinderUtils.Set(ref closeHighlight_Transform, "closeHighlight_Transform", mapping);
		InstaFinderUtils.Set(ref Title_Transform, "Title_Transform", mapping);
		InstaFinderUtils.Set(ref Title_UILabel, "Title_UILabel", mapping);
		InstaFinderUtils.Set(ref popupBundlesOffer_UIPanel, "popupBundlesOffer_UIPanel", mapping);
		InstaFinderUtils.Set(ref spriteClickShield_UISprite, "spriteClickShield_UISprite", mapping);
		InstaFinderUtils.Set(ref BG_UISprite, "BG_UISprite", mapping);
		InstaFinderUtils.Set(ref buttonClose_UISprite, "buttonClose_UISprite", mapping);
		InstaFinderUtils.Set(ref closeIcon_UISprite, "closeIcon_UISprite", mapping);
		InstaFinderUtils.Set(ref closeHighlight_UISprite, "closeHighlight_UISprite", mapping);
		// Replaces any earlier secondary action; the guard keeps a second exit from starting while
		// one is already running or while the entrance plays.
		buttonClose_ButtonClosePopup.secondaryAction = () => {
			if (!inTransition)
				StartCoroutine(TransOutCR());
		};
		// Hidden until TransInCR finishes.
		buttonClose_Transform.SetActive(false);
	}

	public static bool CanShow ()
	{
		//only show if not bought all.
		BundleDef starterBundle = BundleManager.GetBundleIfNotBought(LocalBundleType.StarterBundle);
		BundleDef starterBundleII = BundleManager.GetBundleIfNotBought(LocalBundleType.StarterBundleII);
		BundleDef starterBundleIII = BundleManager.GetBundleIfNotBought(LocalBundleType.StarterBundleIII);
		
		// SetContent repeats the same three lookups; here they only decide whether the popup has
		// anything to show.
		bool hasBundle1 =(starterBundle != null);
		bool hasBundle2 =(starterBundleII != null);
		bool hasBundle3 =(starterBundleIII != null);
		
		
		return hasBundle1 || hasBundle2 || hasBundle3;
	}
	
	void Update()
	{
		// When Game.CanBackOutPopup reports true for this object, the close button's click is
		// simulated, so the usual close path and its inTransition guard apply.
		if (Game.CanBackOutPopup(gameObject))
		{
			buttonClose_ButtonClosePopup.OnClick();
		}
	}
	
	public void SetContent()
	{
		BundleDef starterBundle = BundleManager.GetBundleIfNotBought(LocalBundleType.StarterBundle);
		BundleDef starterBundleII = BundleManager.GetBundleIfNotBought(LocalBundleType.StarterBundleII);
		BundleDef starterBundleIII = BundleManager.GetBundleIfNotBought(LocalBundleType.StarterBundleIII);
		
		hasBundle1 = (starterBundle != null);
		hasBundle2 = (starterBundleII != null);
		hasBundle3 = (starterBundleIII != null);

		// The first card goes topY above Main_Transform, lowered by five times the card spacing;
		// for example local y 0, topY 300 and spacing 10 give a start y of 250.
		Vector2 startLocalPos = Main_Transform.localPosition;
		Vector2 spawnLocalPos = startLocalPos.AddY (topY);
		spawnLocalPos = spawnLocalPos.AddY(-cmpSpacingPixels*5);

		// Base background height before any card is added.
		int bgHeight = 94;

		// Cards are stacked downward in the order third, second, first bundle, each only if it is
		// still unbought.
		if (hasBundle3) {
			offer3 = Instantiate(lrgBundleOfferPrefab);
			offer3.gameObject.SetParent(Main_Transform);
			offer3.transform.Reset();
			// Cards are scaled by 5, so the sprite height plus spacing is also multiplied by 5 to
			// reach the next slot; a 40-unit card with spacing 10 moves the next card 250 units
			// down.
			offer3.transform.localScale = new Vector3(5,5,1);
			offer3.transform.localPosition = spawnLocalPos;
			float spacingOffset = offer3.CmpLrgBundleOffer_UISprite.height + cmpSpacingPixels;

			if (starterBundleIII != null)
				offer3.SetContent(starterBundleIII, bundleItem);

			spawnLocalPos = spawnLocalPos.AddY (-spacingOffset*5);
			// Background height grows by a fixed amount per card, not the measured card height;
			// with only the two small cards, cmpSmallAmount 100 and bgSpacingPixels 10 give 94 +
			// 110 + 110 = 314.
			bgHeight += cmpLargeAmount + bgSpacingPixels;
		}
		if (hasBundle2) {
			offer2 = Instantiate(smlBundleOfferPrefab);
			offer2.gameObject.SetParent(Main_Transform);
			offer2.transform.Reset();
			offer2.transform.localScale = new Vector3(5,5,1);
			offer2.transform.localPosition = spawnLocalPos;
			if (starterBundleII != null)
				offer2.SetContent(starterBundleII, bundleItem);
			
			float spacingOffset = offer2.CmpSmlBundleOffer_UISprite.height + cmpSpacingPixels;
			spawnLocalPos = spawnLocalPos.AddY (-spacingOffset*5);
			bgHeight += cmpSmallAmount + bgSpacingPixels;
		}
		if (hasBundle1) {
			offer1 = Instantiate(smlBundleOfferPrefab);
			offer1.gameObject.SetParent(Main_Transform);
			offer1.transform.Reset();
			offer1.transform.localScale = new Vector3(5,5,1);
			offer1.transform.localPosition = spawnLocalPos;

			float spacingOffset = offer1.CmpSmlBundleOffer_UISprite.height + cmpSpacingPixels;

			if (starterBundle != null)
				offer1.SetContent(starterBundle, bundleItem);

			spawnLocalPos = spawnLocalPos.AddY (-spacingOffset*5);
			bgHeight += cmpSmallAmount + bgSpacingPixels;
		}

		BG_UISprite.SetDimensions(BG_UISprite.width, bgHeight);

		// The y distance between the resized background's world centre and Main_Transform is
		// negated and applied through ModY.
		var bgBounds = BG_UISprite.GetWorldBounds();
		Vector2 currentWorldPos = Main_Transform.position;
		Vector2 bgCenterPos = bgBounds.center;
		float yOffset = bgCenterPos.y - currentWorldPos.y;
		Main_Transform.position = Main_Transform.position.ModY(-yOffset);
		StartCoroutine(TransInCR());
	}
	
	void OnDrawGizmos()
	{
		if (Main_Transform == null)
		{
			// In the editor the NonSerialized fields may be empty, so Awake is run to look them up
			// before drawing.
			Awake();
		}

		Gizmos.color = Color.cyan;
		Vector2 pos = Main_Transform.localPosition;
		pos = pos.AddY(topY);
		// Marks the point derived from topY with a small cyan sphere in the Scene view.
		Gizmos.DrawSphere(Main_Transform.TransformPoint(pos), 0.04f);
	}

	public IEnumerator TransInCR()
	{
		inTransition = true;
		// The shield fade runs alongside and is not awaited, while the group's slide from x 1500
		// to 0 is awaited before the cards animate one after another.
		StartCoroutine(Utils.Fade(spriteClickShield_UISprite, 0, Colors.FinalFadeDim, 0.5f));
		yield return Utils.Move(Main_Transform, new Vector2(1500, Main_Transform.position.y), new Vector2(0, Main_Transform.position.y), 0.25f, Game.curves.transIn);
		if (hasBundle3)
		{
			yield return offer3.TransInCR();
		}
		if (hasBundle2)
		{
			yield return offer2.TransInCR();
		}
		if (hasBundle1)
		{
			yield return offer1.TransInCR();
		}
		// The close button appears and inTransition clears only after the last card's entrance.
		buttonClose_Transform.SetActive(true);
		inTransition = false;
	}
	
	public IEnumerator TransOutCR()
	{
		inTransition = true;
		StartCoroutine(Utils.Fade(spriteClickShield_UISprite, Colors.FinalFadeDim, 0, 0.5f));
		// Slides back out to x 1500 over 0.25 seconds; the popup is removed only after the move
		// ends.
		yield return Utils.Move(Main_Transform, new Vector2(0, Main_Transform.position.y), new Vector2(1500, Main_Transform.position.y), 0.25f, Game.curves.transOut);
		inTransition = false;
		Game.PopupM.RemoveActivePopup(false);
		
	}
}
