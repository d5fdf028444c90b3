/*
 * Opens the premium shop popup at this button's tab, but only when no shop instance exists yet.
 */
using UnityEngine;

public class ButtonGoPremiumShop : ButtonNGUI
{
	public int tabIndex;

	public override void OnClick()
	{
		base.OnClick();
		if (PopupPremiumShop.Instance == null)
		{
			Game.PopupM.SetActivePopup(E.PopupList.PremiumShop, false, false, null, true).GetComponent<PopupPremiumShop>().Init(this.tabIndex);
		}
	}
}
