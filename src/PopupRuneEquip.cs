/*
 * Shows the rune the shop has selected and lets the player put it into one of the equip slots. It
 * reads its rune from PopupRuneShop.clickedInvRuneDef and its source inventory index from
 * PopupRuneShop.invClickIndex, so the shop must set both before this popup wakes. Awake fills the
 * name, description and up to two attribute labels, then wires each slot button and draws its
 * lock, sprite and level. Clicking an unlocked slot writes the equip through RuneManager,
 * refreshes the shop's grid and closes.
 */
using UnityEngine;

public class PopupRuneEquip : MonoBehaviour
{
    private UIButton buttonClose;

    /// <summary>
    /// These widget references are static, so they hold the children of whichever instance ran
    /// Awake last.
    /// </summary>
    private static UILabel runeName;
    private static UILabel runeDesc;
    private static GameObject attrib0;
    private static UILabel attribLabel0;
    private static GameObject attrib1;
    private static UILabel attribLabel1;

    private static UIButton[] equipSlots;
    private static UISprite[] equipSlotSprites;
    private static UILabel[] equipLevelLabel;
    private static GameObject[] equipLocks;

    private void Awake()
    {
        Transform containerInfo = transform.Find("containerInfo");
        runeDesc = containerInfo.Find("labelDesc").GetComponent<UILabel>();
        runeName = containerInfo.Find("labelName").GetComponent<UILabel>();
        attrib0 = containerInfo.Find("attrib0").gameObject;
        attribLabel0 = attrib0.transform.Find("labelAttrib").GetComponent<UILabel>();
        attrib1 = containerInfo.Find("attrib1").gameObject;
        attribLabel1 = attrib1.transform.Find("labelAttrib").GetComponent<UILabel>();

        // def is dereferenced below through attribsApplied, so a null selection from the shop
        // throws here.
        RuneDef def = PopupRuneShop.clickedInvRuneDef;
        runeDesc.text = RuneManager.GetDesc(def);
        runeName.text = RuneManager.GetFinalName(def);
        runeName.color = RuneManager.GetTextColor(def);
        // a0 covers one or two attributes, a1 only exactly two: Count 1 shows attrib0 alone, Count
        // 2 shows both, and Count 0 hides both and leaves the old label text in place.
        bool a0 = def.attribsApplied.Count >= 1;
        bool a1 = def.attribsApplied.Count == 2;
        attrib0.SetActive(a0);
        attrib1.SetActive(a1);
        if(a0)
        {
            E.Attribs attrib = def.attribsApplied[0];
            attribLabel0.text = RuneManager.GetFinalAttribString(attrib, def);
        }
        if (a1)
        {
            E.Attribs attrib = def.attribsApplied[1];
            attribLabel1.text = RuneManager.GetFinalAttribString(attrib, def);
        }

        // close
        buttonClose = transform.Find("buttonClose").GetComponent<UIButton>();
        EventDelegate.Add(buttonClose.onClick, closePopup);

        // equip
        Transform containerSlots = transform.Find("containerSlots");
        // All four arrays share kEquipSlotCount, and the loop expects children named EquipSlot_0
        // up to EquipSlot_(count-1) under containerSlots.
        equipSlots = new UIButton[RuneManager.kEquipSlotCount];
        equipSlotSprites = new UISprite[RuneManager.kEquipSlotCount];
        equipLevelLabel = new UILabel[RuneManager.kEquipSlotCount];
        equipLocks = new GameObject[RuneManager.kEquipSlotCount];
        for (int i = 0; i < equipSlots.Length; i++)
        {
            equipSlots[i] = containerSlots.Find("EquipSlot_" + i.ToString()).GetComponent<UIButton>();            
            equipLocks[i] = equipSlots[i].transform.Find("spriteLock").gameObject;
            equipSlotSprites[i] = equipSlots[i].transform.Find("spriteRune").GetComponent<UISprite>();
            equipLevelLabel[i] = equipSlots[i].transform.Find("labelLevel").GetComponent<UILabel>();
            // The loop variable is copied so each click delegate keeps its own slot number instead
            // of sharing i.
            int ind = i;
            EventDelegate.Add(equipSlots[i].onClick, delegate { HandleEquipSlotClick(ind); });

            RuneDef runeDef = RuneManager.GetRuneDefFromEquipped(i);

            // An unlock status of -1 marks the slot as locked; any other value counts as unlocked.
            bool locked = RuneManager.EquipUnlockStatus[i] == -1;

            equipLocks[i].gameObject.SetActive(locked);
            // A locked slot hides its sprite and blanks its level text even when RuneManager
            // reports a rune in it.
            equipSlotSprites[i].enabled = runeDef != null && !locked;
            equipSlotSprites[i].spriteName = runeDef == null || locked ? string.Empty : RuneManager.GetRuneSprite(runeDef);
            equipLevelLabel[i].text = runeDef == null || locked ? string.Empty : "Lv." + RuneManager.GetLevel(runeDef) + "";
        }
    }

    /// <summary>
    /// Locked slots ignore clicks. An empty slot equips at once, while an occupied one asks first,
    /// since equipping destroys the rune already there. UpdateGridAndEquipped starts a coroutine on
    /// PopupRuneShop.Instance, so the shop has to be enabled.
    /// </summary>
    private void HandleEquipSlotClick(int index)
    {
        bool locked = RuneManager.EquipUnlockStatus[index] == -1;
        if (!locked)
        {
            if (RuneManager.GetRuneDefFromEquipped(index) == null)
            {
                RuneManager.EquipRuneToSlot(index, PopupRuneShop.invClickIndex);
                PopupRuneShop.UpdateGridAndEquipped();
                closePopup();
            }
            else
            {
                Game.PopupM.CreateConfirmation("Warning", "This will [FF0000FF]destroy [-]the existing rune.", false, delegate () {
                    RuneManager.EquipRuneToSlot(index, PopupRuneShop.invClickIndex);
                    PopupRuneShop.UpdateGridAndEquipped();
                    closePopup();
                });
            }
            
        }
    }

    /// <summary>
    /// Closing goes through Game.PopupM rather than destroying this object directly.
    /// </summary>
    private void closePopup()
    {
        Game.PopupM.RemoveActivePopup(false);
    }

    private void Update()
    {
    }
}
