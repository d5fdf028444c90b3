/*
 * Shows one rune inventory slot. Awake finds the child parts by name. SetContents fills the level,
 * stack count, frame colour and icon from RuneManager, and wires the button to report
 * inventoryIndex to PopupRuneShop. A slot counts as selected when its index equals
 * PopupRuneShop.invClickIndex, so UpdateSelected has to be called again whenever that index
 * changes.
 */
using UnityEngine;


public class CmpRune : MonoBehaviour {

    public int inventoryIndex;
    public RuneDef runeDef;
    

    public UIButton buttonSelect;
    public GameObject spriteSelected;

    UILabel labelLevel;
    UILabel labelStack;
    UISprite spriteFrame;
    UISprite runeIcon;

    public UIWidget widget;
    
    void Awake() {
        buttonSelect = transform.Find("buttonSelect").GetComponent<UIButton>();
        spriteSelected = transform.Find("spriteSelected").gameObject;
        labelLevel = transform.Find("labelLevel").GetComponent<UILabel>();
        labelStack = transform.Find("labelStack").GetComponent<UILabel>();
        spriteFrame = transform.Find("spriteFrame").GetComponent<UISprite>();
        runeIcon = transform.Find("runeIcon").GetComponent<UISprite>();
        widget = transform.GetComponent<UIWidget>();

        UpdateSelected();
    }
    public void SetContents(RuneDef rune) {
        // For example, a stackAmount of 3 shows "x3", and a stackAmount of 1 or less leaves the
        // label empty.
        labelStack.text = rune.stackAmount > 1 ? "x" + rune.stackAmount.ToString() : string.Empty;
        string curLevel = Utils.ConvertIntToRomanNumeral(RuneManager.GetLevel(rune));
        labelLevel.text = curLevel;
        spriteFrame.color = RuneManager.GetFrameColor(rune);
        runeIcon.spriteName = RuneManager.GetRuneSprite(rune);
        EventDelegate.Add(buttonSelect.onClick, CallPopupInvClick);
        UpdateSelected();
    }

    public void CallPopupInvClick() {
        PopupRuneShop.HandleInvSlotClick(inventoryIndex);
    }

    public void UpdateSelected() {
        // This is recomputed on every call rather than stored, so the slot always reflects the
        // shop's current click index.
        bool selected = inventoryIndex == PopupRuneShop.invClickIndex;
        spriteSelected.SetActive(selected);
    }

}
