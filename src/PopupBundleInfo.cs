/*
 * Caches the item sprite, amount label, name label and description label from a fixed child
 * hierarchy, so the opener can fill them in after showing the popup.
 */
using UnityEngine;

public class PopupBundleInfo : MonoBehaviour
{
	public UISprite spriteItem;
	public UILabel labelAmount;
	public UILabel labelItemName;
	public UILabel labelAccessoryDesc;


	void Awake()
	{
		Transform container = transform.Find("container");
		Transform parentItem = container.Find("parentItem");

		Transform spriteBorder = parentItem.Find("spriteItemBorder");

		spriteItem = Utils.GetChildSprite( spriteBorder, "spriteItem" );
		labelAmount = Utils.GetChildLabel( spriteBorder, "labelAmount" );

		labelItemName = Utils.GetChildLabel( container, "labelItemName" );

		labelAccessoryDesc = Utils.GetChildLabel( parentItem, "labelAccessoryDesc" );
	}
}
