/*
 * Binds a bundle offer's labels, item grid and buy button to BundleManager and animates the card
 * in. After a purchase, the callback it hands over disables the buy button and relabels it. The
 * faded sprite is the card's own, cached in Awake.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small bundle offer card. SetContent fills the card through BundleManager and hides it; TransInCR
/// then pops and fades it in.
/// </summary>
public class CmpSmlBundleOffer : MonoBehaviour
{
    [NonSerialized]
    public UISprite CmpSmlBundleOffer_UISprite;

    public UILabel offerTitle;
    public UILabel offerGoldLabel;
    public UILabel offerEpicLabel;
    public UILabel buyLabel;
    public UIGrid offerItemGrid;
    public ButtonBundleBuy offerBuy;

    public float fadeTime = 0.2f;

    void Awake()
    {
        // Cached for TransInCR's fade, so Awake must run before TransInCR.
        CmpSmlBundleOffer_UISprite = GetComponent<UISprite>();
    }

    public void SetContent(BundleDef def, CmpBundleItem itemPrefab)
    {
        // The gold and epic labels go in twice, as transforms and as labels. OnPurchaceCallBack
        // goes along so a purchase can update this card.
        BundleManager.SetBundleUI(new BundleManager.BundleUIRefs(offerTitle,
                                                                offerGoldLabel.transform,
                                                                offerEpicLabel.transform,
                                                                offerGoldLabel,
                                                                offerEpicLabel,
                                                                buyLabel,
                                                                offerItemGrid,
                                                                offerBuy,
                                                                OnPurchaceCallBack),
                                  def, itemPrefab);
        gameObject.SetActive(false);
    }

    void OnPurchaceCallBack()
    {
        // Only the component is disabled, so the button stays on screen showing the new label.
        offerBuy.enabled = false;
        buyLabel.text = "OKAY";
    }

    public IEnumerator TransInCR()
    {
        gameObject.SetActive(true);
        // Pop is not yielded on; the coroutine's wait comes from the fade alone.
        Coroutines.Pop(transform, fadeTime, 1, null, null);
        yield return Coroutines.Fade(CmpSmlBundleOffer_UISprite, 0, 1, fadeTime);
    }
}
