/*
 * Sale announcement popup. Init writes the bonus percentage into the title once, and Update
 * rewrites the countdown text every frame using the time left that Game.StoreItemM reports.
 */
using UnityEngine;

public class PopupSaleActive : NGUIPopup
{
    private UILabel labelTitle;
    private UILabel labelDesc;

    public override void Awake()
    {
        base.Awake();

        labelTitle = transform.Find("containerBG").transform.Find("labelTitle").GetComponent<UILabel>();
        labelDesc = transform.Find("containerBG").transform.Find("labelDesc").GetComponent<UILabel>();
    }

    public void Init(float saleAmount)
    {
        string title = "[value]% Bonus Sale on Now!";
        // saleAmount is a fraction: 0.25 becomes "25" and 0.333 rounds to "33".
        string valueString = Mathf.RoundToInt(saleAmount * 100).ToString();
        title = title.Replace("[value]", valueString);
        labelTitle.text = title;
    }

    private void Update()
    {
        string desc = "Hurry! Sale ends in:\n[00FF00][value][-]";
        desc = desc.Replace("[value]", Game.StoreItemM.GetSaleTimeLeft());
        labelDesc.text = desc;
    }
}
