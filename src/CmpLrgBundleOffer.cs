/*
 * Fills and animates one large bundle offer panel. Awake caches every child component it needs,
 * and SetContent and TransInCR use those references without null checks, so Awake has to run
 * first. SetContent passes the title, gold and epic labels, buy label, item grid and buy button to
 * BundleManager.SetBundleUI, together with OnPurchaceCallBack as the purchase hook. It then hides
 * the panel root and both badge backgrounds, which are the same three objects that TransInCR later
 * shows again in a fixed order. The purchase hook reads currentDef, a public field that SetContent
 * does not assign.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UI = UnityEngine.UI;

public class CmpLrgBundleOffer : MonoBehaviour {

    /// <summary>
    /// Unity does not serialize NonSerialized fields, so every one of these starts null and only
    /// gets a value in Awake.
    /// </summary>
    [NonSerialized]
    public BoxCollider OfferBuy_BoxCollider;
    [NonSerialized]
    public ButtonBundleBuy OfferBuy_ButtonBundleBuy;
    [NonSerialized]
    public CmpLrgBundleOffer CmpLrgBundleOffer_CmpLrgBundleOffer;
    [NonSerialized]
    public Transform CmpLrgBundleOffer_Transform;
    [NonSerialized]
    public Transform SavePercentageBG_Transform;
    [NonSerialized]
    public Transform SavePercentageLbl_Transform;
    [NonSerialized]
    public Transform bestValueBG_Transform;
    [NonSerialized]
    public Transform bestValueLbl_Transform;
    [NonSerialized]
    public Transform OfferTitle_Transform;
    [NonSerialized]
    public Transform OfferItemGrid_Transform;
    [NonSerialized]
    public Transform OfferGoldLabel_Transform;
    [NonSerialized]
    public Transform OfferGoldSprite_Transform;
    [NonSerialized]
    public Transform OfferGoldBG_Transform;
    [NonSerialized]
    public Transform OfferEpicLabel_Transform;
    [NonSerialized]
    public Transform OfferEpicSprite_Transform;
    [NonSerialized]
    public Transform OfferEpicBG_Transform;
    [NonSerialized]
    public Transform OfferBuy_Transform;
    [NonSerialized]
    public Transform BuyLabel_Transform;
    [NonSerialized]
    public Transform BuySpriteHighlight_Transform;
    [NonSerialized]
    public TweenScale SavePercentageLbl_TweenScale;
    [NonSerialized]
    public TypewriterEffect OfferTitle_TypewriterEffect;
    [NonSerialized]
    public UIGrid OfferItemGrid_UIGrid;
    [NonSerialized]
    public UILabel SavePercentageLbl_UILabel;
    [NonSerialized]
    public UILabel bestValueLbl_UILabel;
    [NonSerialized]
    public UILabel OfferTitle_UILabel;
    [NonSerialized]
    public UILabel OfferGoldLabel_UILabel;
    [NonSerialized]
    public UILabel OfferEpicLabel_UILabel;
    [NonSerialized]
    public UILabel BuyLabel_UILabel;
    [NonSerialized]
    public UISprite CmpLrgBundleOffer_UISprite;
    [NonSerialized]
    public UISprite SavePercentageBG_UISprite;
    [NonSerialized]
    public UISprite bestValueBG_UISprite;
    [NonSerialized]
    public UISprite OfferGoldSprite_UISprite;
    [NonSerialized]
    public UISprite OfferGoldBG_UISprite;
    [NonSerialized]
    public UISprite OfferEpicSprite_UISprite;
    [NonSerialized]
    public UISprite OfferEpicBG_UISprite;
    [NonSerialized]
    public UISprite OfferBuy_UISprite;
    [NonSerialized]
    public UISprite BuySpriteHighlight_UISprite;

    /// <summary>
    /// Only OnPurchaceCallBack reads this; when it is null, or its type is not Main, a purchase
    /// shows no fireworks.
    /// </summary>
    public BundleDef currentDef;

    /// <summary>
    /// This is passed as the time argument to every Pop and Fade call in TransInCR, so one value
    /// sets the pace for the panel and for both badges.
    /// </summary>
    public float fadeTime = 0.2f;

    /// <summary>
    /// Builds one lookup dictionary for the whole object and then fills each cached field from it.
    /// Each field is found by a string key spelled exactly like the field's name.
    /// </summary>
    void Awake() {
      Dictionary<string, Component> dic;
      InstaFinderUtils.Dic(gameObject, out dic);
      InstaFinderUtils.Set(ref OfferBuy_BoxCollider, "OfferBuy_BoxCollider", dic);
      InstaFinderUtils.Set(ref OfferBuy_ButtonBundleBuy, "OfferBuy_ButtonBundleBuy", dic);
      InstaFinderUtils.Set(ref CmpLrgBundleOffer_CmpLrgBundleOffer, "CmpLrgBundleOffer_CmpLrgBundleOffer", dic);
      InstaFinderUtils.Set(ref CmpLrgBundleOffer_Transform, "CmpLrgBundleOffer_Transform", dic);
      InstaFinderUtils.Set(ref SavePercentageBG_Transform, "SavePercentageBG_Transform", dic);
      InstaFinderUtils.Set(ref SavePercentageLbl_Transform, "SavePercentageLbl_Transform", dic);
      InstaFinderUtils.Set(ref bestValueBG_Transform, "bestValueBG_Transform", dic);
      InstaFinderUtils.Set(ref bestValueLbl_Transform, "bestValueLbl_Transform", dic);
      InstaFinderUtils.Set(ref OfferTitle_Transform, "OfferTitle_Transform", dic);
      InstaFinderUtils.Set(ref OfferItemGrid_Transform, "OfferItemGrid_Transform", dic);
      InstaFinderUtils.Set(ref OfferGoldLabel_Transform, "OfferGoldLabel_Transform", dic);
      InstaFinderUtils.Set(ref OfferGoldSprite_Transform, "OfferGoldSprite_Transform", dic);
      InstaFinderUtils.Set(ref OfferGoldBG_Transform, "OfferGoldBG_Transform", dic);
      InstaFinderUtils.Set(ref OfferEpicLabel_Transform, "OfferEpicLabel_Transform", dic);
      InstaFinderUtils.Set(ref OfferEpicSprite_Transform, "OfferEpicSprite_Transform", dic);
      InstaFinderUtils.Set(ref OfferEpicBG_Transform, "OfferEpicBG_Transform", dic);
      InstaFinderUtils.Set(ref OfferBuy_Transform, "OfferBuy_Transform", dic);
      InstaFinderUtils.Set(ref BuyLabel_Transform, "BuyLabel_Transform", dic);
      InstaFinderUtils.Set(ref BuySpriteHighlight_Transform, "BuySpriteHighlight_Transform", dic);
      InstaFinderUtils.Set(ref SavePercentageLbl_TweenScale, "SavePercentageLbl_TweenScale", dic);
      InstaFinderUtils.Set(ref OfferTitle_TypewriterEffect, "OfferTitle_TypewriterEffect", dic);
      InstaFinderUtils.Set(ref OfferItemGrid_UIGrid, "OfferItemGrid_UIGrid", dic);
      InstaFinderUtils.Set(ref SavePercentageLbl_UILabel, "SavePercentageLbl_UILabel", dic);
      InstaFinderUtils.Set(ref bestValueLbl_UILabel, "bestValueLbl_UILabel", dic);
      InstaFinderUtils.Set(ref OfferTitle_UILabel, "OfferTitle_UILabel", dic);
      InstaFinderUtils.Set(ref OfferGoldLabel_UILabel, "OfferGoldLabel_UILabel", dic);
      InstaFinderUtils.Set(ref OfferEpicLabel_UILabel, "OfferEpicLabel_UILabel", dic);
      InstaFinderUtils.Set(ref BuyLabel_UILabel, "BuyLabel_UILabel", dic);
      InstaFinderUtils.Set(ref CmpLrgBundleOffer_UISprite, "CmpLrgBundleOffer_UISprite", dic);
      InstaFinderUtils.Set(ref SavePercentageBG_UISprite, "SavePercentageBG_UISprite", dic);
      InstaFinderUtils.Set(ref bestValueBG_UISprite, "bestValueBG_UISprite", dic);
      InstaFinderUtils.Set(ref OfferGoldSprite_UISprite, "OfferGoldSprite_UISprite", dic);
      InstaFinderUtils.Set(ref OfferGoldBG_UISprite, "OfferGoldBG_UISprite", dic);
      InstaFinderUtils.Set(ref OfferEpicSprite_UISprite, "OfferEpicSprite_UISprite", dic);
      InstaFinderUtils.Set(ref OfferEpicBG_UISprite, "OfferEpicBG_UISprite", dic);
      InstaFinderUtils.Set(ref OfferBuy_UISprite, "OfferBuy_UISprite", dic);
      InstaFinderUtils.Set(ref BuySpriteHighlight_UISprite, "BuySpriteHighlight_UISprite", dic);
    }
    /// <summary>
    /// The def and itemPrefab go straight to BundleManager and are not kept here. The callback in
    /// BundleUIRefs is how this panel learns that a purchase went through.
    /// </summary>
    public void SetContent(BundleDef def, CmpBundleItem itemPrefab) {
      BundleManager.SetBundleUI(new BundleManager.BundleUIRefs(OfferTitle_UILabel,
                                                              OfferGoldLabel_Transform,
                                                              OfferEpicLabel_Transform,
                                                              OfferGoldLabel_UILabel,
                                                              OfferEpicLabel_UILabel,
                                                              BuyLabel_UILabel,
                                                              OfferItemGrid_UIGrid,
                                                              OfferBuy_ButtonBundleBuy,
                                                              OnPurchaceCallBack),
                                def, itemPrefab);
      // Hiding runs after the UI is filled. Only these three objects are hidden because they are
      // the ones TransInCR fades back in from zero.
      Utils.SetActive(CmpLrgBundleOffer_Transform, false);
      Utils.SetActive(SavePercentageBG_Transform, false);
      Utils.SetActive(bestValueBG_Transform, false);
    }
    /// <summary>
    /// Turns off the buy button component and changes its label to OKAY, so the panel now reads as
    /// a confirmation rather than an offer.
    /// </summary>
    void OnPurchaceCallBack() {
      OfferBuy_ButtonBundleBuy.enabled = false;
      BuyLabel_UILabel.text = "OKAY";
      if(currentDef != null && currentDef.localType== LocalBundleType.Main) {
        Game.FireWorkShow();
      }
    }
    /// <summary>
    /// The panel pops and fades in first. Yielding on the panel fade holds the badges back until it
    /// ends. The two badges then appear together.
    /// </summary>
    public IEnumerator TransInCR() {
      Utils.SetActive(CmpLrgBundleOffer_Transform, true);
      Coroutines.Pop(CmpLrgBundleOffer_Transform, fadeTime, 1, null, null);
      yield return Coroutines.Fade(CmpLrgBundleOffer_UISprite, 0, 1, fadeTime);
      Utils.SetActive(SavePercentageBG_Transform, true);
      Utils.SetActive(bestValueBG_Transform, true);
      Coroutines.Pop(SavePercentageBG_Transform, fadeTime, 1, null, null);
      // This fade is started as its own coroutine, so it runs alongside the best-value fade below.
      // It is not waited on. Because both fades use fadeTime, the method finishes at about the
      // same time as this fade does.
      StartCoroutine(Coroutines.Fade(SavePercentageBG_UISprite, 0, 1, fadeTime));
      Coroutines.Pop(bestValueBG_Transform, fadeTime, 1, null, null);
      yield return Coroutines.Fade(bestValueBG_UISprite, 0, 1, fadeTime);

    }

}
