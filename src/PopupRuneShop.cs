/*
 * Runs the rune screen. It has a Main window with the equip slots, an Inv window with a scrollable
 * grid of inventory runes, and an Info panel that describes the selected rune. Nearly all state is
 * static: the selected inventory index and equip slot, the rune on show, and the flags
 * ShowingMain, ShowingInv, showingInfo and infoInTrans. Other components call in through Instance,
 * which OnEnable sets. Awake caches widgets by name and parks the windows off-screen; OnEnable
 * calls Init, which redraws the slots and grid and slides Main in. Most handlers return early
 * while infoInTrans is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupRuneShop : MonoBehaviour
{
    /// <summary>
    /// Selected equip slot, or -1 when none. It drives the highlight sprites and is the target slot
    /// for TransToMainAndEquip.
    /// </summary>
    public static int equipClickIndex = -1;

    /// <summary>
    /// Durations handed to Utils.Move: infoTransSpeed for the Info panel, windowTransSpeed for the
    /// Main and Inv windows.
    /// </summary>
    public static float infoTransSpeed = 0.2f;
    public static float windowTransSpeed = 0.25f;

    

    /// <summary>
    /// Name-keyed lookup of child objects built in Awake; every string key used below must exist in
    /// it.
    /// </summary>
    private static Buds buds;

    private UIPanel panel;

    // my new buddies
    public static AnimatedSprite PlayerCheer;
    /// <summary>
    /// Material of the cheer body renderer, whose outline width and colour Cheer animates.
    /// </summary>
    public static Material cheerMaterial;
    public static AnimatedSprite PlayerIdle;
    public static Sprite[] playerSprites;
    public static AnimatedSprite PlayerCheerAnimSprite;

    public static Buddy Main;
    public static Buddy Info;
    public static Buddy Inv;
    public static Buddy NoRunesinInv;

    /// <summary>
    /// Main and Inv slide between startPosition (x 1500, off right), mainPosition (centre) and
    /// endPosition (x -1500, off left); Info slides between infoHiddenPos and infoEndPos, both at y
    /// -348.
    /// </summary>
    private static Vector3 mainPosition;
    private static Vector3 startPosition;
    private static Vector3 endPosition;
    private static Vector3 infoHiddenPos;
    private static Vector3 infoEndPos;

    private static UIButton buttonClose;
    private static UIButton buttonCloseInv;
    private static UIButton buttonReplace;
    private static UILabel buttonReplaceLabel;
    private static UIButton buttonTrash;

    private static UILabel runeAmount;
    private static UILabel runeName;
    private static UILabel runeDesc;

    private static UIButton[] equipSlots;
    private static UISprite[] equipSlotSprites;
    private static UISprite[] equipSelectedSlot;
    private static UILabel[] equipLevelLabel;
    private static GameObject[] equipLocks;

    private static UIScrollView scrollView;
    private static UIGrid uiGrid;
    private static Transform gridT;

    private static GameObject attrib0;
    private static UILabel attribLabel0;
    private static GameObject attrib1;
    private static UILabel attribLabel1;

    private static CmpRune cmpRunePrefab;

    /// <summary>
    /// Grid cells in inventory order; SetGridAndEquippedCR builds them so that a cell's list index
    /// equals its inventoryIndex.
    /// </summary>
    private static List<CmpRune> cmpRunes;
    public static int invClickIndex = 0;

    /// <summary>
    /// The rune currently shown in Info. PopupRuneEquip reads it, and SetEquipAndTrashButton shows
    /// the replace button only when it is non-null.
    /// </summary>
    public static RuneDef clickedInvRuneDef;

    public static bool Active = false;

    public static PopupRuneShop Instance;

    /// <summary>
    /// Set while an Info slide runs; click, close and navigation handlers return early while it is
    /// true.
    /// </summary>
    public static bool infoInTrans;
    public static bool showingInfo = false;

    public static bool ShowingMain;
    public static bool ShowingInv;

    /// <summary>
    /// Set only in Awake, so the "Select a Slot" prompt appears on the first ShowInfoCR after the
    /// object is created, not on each re-enable.
    /// </summary>
    private static bool firstOpen;

    private void Awake()
    {
        firstOpen = true;

        buds = Buddy.GetBuds(transform);
        int total = buds.Count;

        panel = buds["popupRuneShop"].Get<UIPanel>();
        // The panel starts fully transparent, and TransitionInCR sets alpha to 1 just before Main
        // slides in.
        panel.alpha = 0;

        // new buddies
        Main = buds["Main"];
        Info = buds["Info"];
        Inv = buds["Inv"];
        NoRunesinInv = buds["Inv_NoRunes"];

        PlayerCheer = buds["Main_PlayerCheer"].Get<AnimatedSprite>();
        SpriteRenderer bodySR = buds["Main_PlayerCheer"].Get<SpriteRenderer>();
        cheerMaterial = bodySR.material;
        // The cheer frames are looked up by the name of the sprite the renderer holds in the
        // scene.
        PlayerCheer.sprites = Game.GetPlayerAnimSprites(bodySR.sprite.name);
        PlayerCheer.spriteCount = PlayerCheer.sprites.Length;
        PlayerCheerAnimSprite = buds["Main_PlayerCheer"].Get<AnimatedSprite>();
        // PlayerCheerFinished is hooked to the animation callback so the idle pose can return
        // after the cheer.
        PlayerCheerAnimSprite.callback += PlayerCheerFinished;
        PlayerCheer.gameObject.SetActive(false);

        PlayerIdle = buds["Main_PlayerIdle"].Get<AnimatedSprite>();
        SpriteRenderer idleSR = buds["Main_PlayerIdle"].Get<SpriteRenderer>();

        // The idle pose cycles two frames: idle_0 and cheer_1.
        PlayerIdle.sprites = new Sprite[]{ Game.GetPlayerAnimSprite("idle_0"), Game.GetPlayerAnimSprite("cheer_1") };
        PlayerIdle.spriteCount = PlayerIdle.sprites.Length;

        // Init sets this back to 0 on every enable, so -1 only lasts until OnEnable runs.
        invClickIndex = -1;
        mainPosition = new Vector3(0f, 0f, 0f);
        startPosition = new Vector3(1500, 0f, 0f);
        endPosition = new Vector3(-1500, 0f, 0f);

        infoHiddenPos = new Vector3(1500f, -348f, 0f);
        infoEndPos = new Vector3(0f, -348f, 0f);

        // Both windows begin off to the right, and Info stays inactive until TransitionInCR turns
        // it on.
        Main.t.localPosition = startPosition;
        Info.t.localPosition = infoHiddenPos;
        Info.go.SetActive(false);

        Inv.t.localPosition = startPosition;
        
        runeDesc = buds["RuneInfo_Desc"].Get<UILabel>();
        runeName = buds["RuneInfo_Name"].Get<UILabel>();
        attrib0 = buds["RuneInfo_Attrib_0"].go;
        attribLabel0 = buds["RuneInfo_Attrib_0_Label"].Get<UILabel>();
        attrib1 = buds["RuneInfo_Attrib_1"].go;
        attribLabel1 = buds["RuneInfo_Attrib_1_Label"].Get<UILabel>();

        cmpRunePrefab = Resources.Load<CmpRune>("UI/Cmps/cmpRune");
        cmpRunes = new List<CmpRune>();

        // close
        buttonClose = buds["Main_buttonClose"].Get<UIButton>();
        EventDelegate.Add(buttonClose.onClick, delegate { TransitionOut(); });

        // trash
        buttonTrash = buds["Main_buttonTrash"].Get<UIButton>();
        EventDelegate.Add(buttonTrash.onClick, delegate { TrashCurrent(); });
        buds["Main_buttonTrash"].go.SetActive(false);

        // replace
        buttonReplace = buds["Info_buttonReplace"].Get<UIButton>();
        EventDelegate.Add(buttonReplace.onClick, delegate { EquipReplaceClicked(); });
        // The replace and inventory-close buttons start hidden; SetEquipAndTrashButton and the
        // window transitions switch them on.
        buds["Info_buttonReplace"].go.SetActive(false);
        buttonReplaceLabel = buds["buttonReplace_Label"].Get<UILabel>();

        // inv close
        buttonCloseInv = buds["Inv_buttonClose"].Get<UIButton>();
        EventDelegate.Add(buttonCloseInv.onClick, delegate { CloseInv(); });
        buds["Inv_buttonClose"].go.SetActive(false);

        // inv grid
        scrollView = buds["containerGrid"].Get<UIScrollView>();
        gridT = buds["Grid"].t;
        uiGrid = buds["Grid"].Get<UIGrid>();

        // equip slots
        Transform containerSlots = transform.Find("containerSlots");
        equipSlots = new UIButton[RuneManager.kEquipSlotCount];
        equipSlotSprites = new UISprite[RuneManager.kEquipSlotCount];
        equipLevelLabel = new UILabel[RuneManager.kEquipSlotCount];
        equipLocks = new GameObject[RuneManager.kEquipSlotCount];
        equipSelectedSlot = new UISprite[RuneManager.kEquipSlotCount];
        for (int i = 0; i < equipSlots.Length; i++)
        {
            string slotKey = "EquipSlot_" + i;
            equipSlots[i] = buds[slotKey].Get<UIButton>();
            equipLocks[i] = buds[slotKey + "_Lock"].go;
            equipSlotSprites[i] = buds[slotKey + "_Rune"].Get<UISprite>();
            equipLevelLabel[i] = buds[slotKey + "_LabelLvl"].Get<UILabel>();
            equipSelectedSlot[i] = buds[slotKey + "_Selected"].Get<UISprite>();
            // The per-slot explosion effect starts hidden, and TransToMainCR turns it on after a
            // successful equip.
            buds["EquipSlot_" + i + "_Explosion"].go.SetActive(false);

            // The index is copied so each click delegate keeps its own slot number.
            int ind = i;
            EventDelegate.Add(equipSlots[i].onClick, delegate { HandleEquipSlotClick(ind); });

        }        
    }

    private void OnEnable()
    {
        Active = true;
        // Instance is set before Init because Init and the static helpers start their coroutines
        // on it.
        Instance = this;
        Init();
    }


    private void OnDisable()
    {
        Active = false;
        // Once Instance is cleared, the static helpers that start coroutines through it cannot run
        // until the popup is enabled again.
        Instance = null;
        Game.UI.panelPlayer.cmpActiveTabs[0].Init();
    }

    public void Init()
    {
        invClickIndex = 0;
        equipClickIndex = -1;
        showingInfo = false;

        // Runs before any slot is drawn, so EquipUnlockStatus is current when
        // UpdateGridAndEquipped reads it.
        RuneManager.SetUnlockedRuneSlotStatus(1);

        int invCount = RuneManager.InvSlots.Count;
        // Sets the per-cell reveal delay from the inventory size. For example, 8 runes get 0.2 s
        // each (1.6 s in all), 15 runes get 0.1 s (1.5 s), and 25 runes get 0, so they all appear
        // at once.
        float invDelay = invCount <= 10 ? 0.2f : invCount <= 20 ? 0.1f : 0f;

        UpdateSelectedEquipSlot();

        UpdateGridAndEquipped(invDelay);

        StartCoroutine(TransitionInCR());

        ServerManager.ReportMetricV2(E.MetricType.RunePageOpened.ToString(), 1, false);
    }

    /// <summary>
    /// Entry point for rebuilding after any change to the inventory or equip slots; PopupRuneEquip
    /// and TrashCurrent call it too.
    /// </summary>
    public static void UpdateGridAndEquipped(float delay = 0f)
    {
        Instance.StartCoroutine(SetGridAndEquippedCR(delay));
    }

    private static IEnumerator SetGridAndEquippedCR(float delay)
    {
        // The list is emptied first; the old cell objects are destroyed further down, once the
        // slots are drawn.
        cmpRunes.Clear();

        List<RuneDef> inv = RuneManager.InvSlots;
        List<RuneDef> equipped = RuneManager.EquipSlots;

        for (int i = 0; i < equipSlots.Length; i++)
        {
            RuneDef runeDef = RuneManager.GetRuneDefFromEquipped(i);

            bool empty = runeDef == null;
            bool locked = RuneManager.EquipUnlockStatus[i] == -1;

            equipLocks[i].gameObject.SetActive(locked);
            equipSlotSprites[i].enabled = runeDef != null && !locked;
            equipSlotSprites[i].spriteName = runeDef == null || locked ? string.Empty : RuneManager.GetRuneSprite(runeDef);
            // The numeral is built for every slot, but the label only shows it when the slot is
            // unlocked and holds a rune.
            string levelString = Utils.ConvertIntToRomanNumeral(RuneManager.GetLevel(runeDef));
            equipLevelLabel[i].text = runeDef == null || locked ? string.Empty : levelString;
        }

        int gridChildren = gridT.childCount;
        for (int i = 0; i < gridChildren; i++)
        {
            // Destroy takes effect at the end of the frame, so the yield below lets the old cells
            // disappear before the new ones are laid out.
            Destroy(gridT.GetChild(i).gameObject);
        }

        yield return null;

        for (int i = 0; i < inv.Count; i++)
        {
            CmpRune cmpRune = Instantiate(cmpRunePrefab);
            cmpRune.transform.SetParent(gridT, false);
            cmpRune.inventoryIndex = i;
            cmpRune.SetContents(RuneManager.GetRuneDefFromInv(i));
            cmpRunes.Add(cmpRune);
            // With a delay, the grid is laid out and scrolled back after each new cell so runes
            // appear one by one; with a delay of 0, layout happens once after the loop.
            if(delay != 0)
            {
                uiGrid.Reposition();
                scrollView.ResetPosition();
                yield return new WaitForSeconds(delay);
            }                       
        }

        uiGrid.Reposition();
        scrollView.ResetPosition();

        // The button state is refreshed once the grid is complete, using whichever rune is
        // currently on show.
        SetEquipAndTrashButton();
    }

    /// <summary>
    /// slot indexes cmpRunes, and its cell's inventoryIndex becomes the new selection. Clicks are
    /// ignored during an Info slide or when that index is already selected. Every cell then
    /// re-evaluates its selection, and Info is swapped with equipSlot false, so no lock handling
    /// applies.
    /// </summary>
    public static void HandleInvSlotClick(int slot)
    {
        if (infoInTrans) return;

        if(invClickIndex == slot) return;

        int invIndex = cmpRunes[slot].inventoryIndex;

        RuneDef rune = RuneManager.GetRuneDefFromInv(invIndex);
        clickedInvRuneDef = rune;
        invClickIndex = invIndex;
        for (int i = 0; i < cmpRunes.Count; i++)
        {
            cmpRunes[i].UpdateSelected();
        }
        Instance.StartCoroutine(ShowInfoCR(rune == null, rune, false));
    }

    /// <summary>
    /// There are three cases. An occupied slot shows its rune; an empty locked slot shows the
    /// LOCKED text and unlock hint; an empty unlocked slot slides to the inventory. Clicking the
    /// slot that is already selected does nothing until equipClickIndex changes.
    /// </summary>
    private static void HandleEquipSlotClick(int slot)
    {
        if (infoInTrans) return;
        if(equipClickIndex == slot) return;

        equipClickIndex = slot;
        UpdateSelectedEquipSlot();

        RuneDef rune = RuneManager.GetRuneDefFromEquipped(slot);
        if (rune != null)
        {
            clickedInvRuneDef = rune;
            Instance.StartCoroutine(ShowInfoCR(rune == null, rune, true, slot));
        }
        else
        {
            clickedInvRuneDef = null;

            bool locked = RuneManager.EquipUnlockStatus[slot] == -1;
            if(locked)
            {
                Instance.StartCoroutine(ShowInfoCR(rune == null, rune, true, slot));
            }
            else
            {
                ShowInv();
            }                                     
        }
    }

    public static void UpdateSelectedEquipSlot()
    {
        // Only the slot equal to equipClickIndex is highlighted, so -1 clears every highlight.
        for (int i = 0; i < equipSelectedSlot.Length; i++)
        {
          equipSelectedSlot[i].gameObject.SetActive(equipClickIndex == i);  
        }
    }

    /// <summary>
    /// After confirmation, removes the rune at invClickIndex from the inventory and rebuilds the
    /// grid.
    /// </summary>
    public void TrashCurrent()
    {
        Game.PopupM.CreateConfirmation("CONFIRM", "Are you sure you want to destroy this permanently?!", false, delegate () {
            RuneManager.RemoveFromInv(invClickIndex);
            UpdateGridAndEquipped();
        });        
    }

    /// <summary>
    /// If Info is hidden, it is filled and then slid in. If it is already showing, it slides out,
    /// is refilled while off-screen, and slides back, so text never changes in view. The LOCKED
    /// text is written after SetInfo so it overrides the rune text, and the replace button is shown
    /// only for unlocked slots.
    /// </summary>
    private static IEnumerator ShowInfoCR(bool empty = false, RuneDef rune = null, bool equipSlot = true, int slot = 0)
    {
        infoInTrans = true;

        if (!showingInfo)
        {
            SetInfo(empty, rune);
            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoHiddenPos, infoEndPos, infoTransSpeed, Game.curves.transIn));

            // On the first call after Awake, the prompt overwrites what SetInfo wrote;
            // TransitionInCR passes empty, so the labels are blank until then.
            if(firstOpen)
            {
                firstOpen = false;
                runeName.color = Colors.UIYellow;
                runeName.text = "Select a Slot";
                runeDesc.text = "Tap on any slot to equip a new Rune.";
                buds["Info_buttonReplace"].go.SetActive(false);
            }
            else if (equipSlot)
            {
                bool locked = RuneManager.EquipUnlockStatus[slot] == -1;
                buds["Info_buttonReplace"].go.SetActive(!locked);
                
                if (locked)
                {
                    runeName.color = Colors.UIYellow;
                    runeName.text = "LOCKED";
                    runeDesc.text = RuneManager.GetHowToUnlock(slot);
                }
            }
                
            showingInfo = true;
        }
        else
        {
            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoEndPos, infoHiddenPos, infoTransSpeed, Game.curves.transOut));
            SetInfo(empty, rune);

            if (equipSlot)
            {
                bool locked = RuneManager.EquipUnlockStatus[slot] == -1;
                buds["Info_buttonReplace"].go.SetActive(!locked);
                if (locked)
                {
                    runeName.color = Colors.UIYellow;
                    runeName.text = "LOCKED";
                    runeDesc.text = RuneManager.GetHowToUnlock(slot);
                }
            }

            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoHiddenPos, infoEndPos, infoTransSpeed, Game.curves.transIn));
        }

        infoInTrans = false;
    }

    public static void HideInfo()
    {
        infoInTrans = true;
        // infoInTrans is cleared by the Move completion callback, not right after this call.
        Instance.StartCoroutine(Utils.Move(Info.t, infoEndPos, infoHiddenPos, infoTransSpeed, Game.curves.transOut, false, 0, delegate { infoInTrans = false; }));
    }
    

/// <summary>
/// With empty set, the labels are blanked and both attribute rows hidden; otherwise up to two
/// attributes are shown, in the same way as in PopupRuneEquip. It ends by refreshing the replace
/// button.
/// </summary>
public static void SetInfo(bool empty = false, RuneDef rune = null)
    {
        runeDesc.text = empty ? string.Empty : RuneManager.GetDesc(rune);
        runeName.text = empty ? string.Empty : RuneManager.GetFinalName(rune);
        runeName.color = RuneManager.GetTextColor(rune);
        if(!empty)
        {
            bool a0 = rune.attribsApplied.Count >= 1;
            bool a1 = rune.attribsApplied.Count == 2;
            attrib0.SetActive(a0);
            attrib1.SetActive(a1);
            if(a0)
            {
                E.Attribs attrib = rune.attribsApplied[0];
                attribLabel0.text = RuneManager.GetFinalAttribString(attrib, rune);
            }
            if(a1)
            {
                E.Attribs attrib = rune.attribsApplied[1];
                attribLabel1.text = RuneManager.GetFinalAttribString(attrib, rune);
            }
        }
        else
        {
            attrib0.SetActive(false);
            attrib1.SetActive(false);
        }
        SetEquipAndTrashButton();      
    }

    

    private void Update()
    {
        // Back navigation closes the popup from Main and returns to Main from Inv. The flags only
        // change when a slide finishes, so during a slide a back press acts on the window being
        // left.
        if(Game.CanBackOutPopup(gameObject))
        {
            if(ShowingMain)
            {
                TransitionOut();
            }
            else if(ShowingInv)
            {
                CloseInv();
            }
        }
    }

    public static void SetEquipAndTrashButton()
    {
        // On Inv the label is always Equip. On Main the button appears only when a rune is on
        // show, so it reads Replace there. If neither flag is set, nothing changes.
        if(ShowingInv)
        {
            buttonReplace.gameObject.SetActive(clickedInvRuneDef != null);
            buttonReplaceLabel.text = "Equip";
        }
        else if(ShowingMain)
        {
            buttonReplace.gameObject.SetActive(clickedInvRuneDef != null);
            buttonReplaceLabel.text = clickedInvRuneDef == null ? "Equip" : "Replace";
        }
    }

  

    public static void TransitionOut()
    {
        if (infoInTrans) return;
        Instance.StartCoroutine(TransitionOutCR());
    }

    /// <summary>
    /// The same button opens the inventory from Main and confirms the equip from Inv.
    /// </summary>
    public static void EquipReplaceClicked()
    {
        if(ShowingMain)
        {
            ShowInv();
        }
        else if(ShowingInv)
        {
            TransToMainAndEquip();
        }
    }

    public static void ShowInv()
    {
        if (infoInTrans) return;

        // The "no runes" message is shown only when the inventory is empty.
        NoRunesinInv.go.SetActive(RuneManager.InvSlots.Count == 0);
        Instance.StartCoroutine(TransToInvCR());
    }

    public static void CloseInv()
    {
        if (infoInTrans) return;
        Instance.StartCoroutine(TransToMainCR());
    }

    /// <summary>
    /// Equips inventory rune invClickIndex into slot equipClickIndex. An empty slot is filled at
    /// once, while an occupied slot needs confirmation because its rune is destroyed. Both paths
    /// then slide back to Main with the equip effects.
    /// </summary>
    public static void TransToMainAndEquip()
    {
        if (infoInTrans) return;
        if (RuneManager.GetRuneDefFromEquipped(equipClickIndex) == null)
        {
            RuneManager.EquipRuneToSlot(equipClickIndex, invClickIndex);
            Instance.StartCoroutine(TransToMainCR(true));
        }
        else
        {
            Game.PopupM.CreateConfirmation("Warning", "This will [FF0000FF]destroy [-]the existing rune. Continue?", false, delegate () {
                RuneManager.EquipRuneToSlot(equipClickIndex, invClickIndex);
                Instance.StartCoroutine(TransToMainCR(true));
            }, null, "dungeon_OuterFrame");
        }
        
    }

    /// <summary>
    /// Order matters here: Main finishes sliding in before Info is activated and shown empty. The
    /// flags are set right after ShowInfoCR starts, without waiting for it.
    /// </summary>
    public IEnumerator TransitionInCR()
    {
        panel.alpha = 1f;
        yield return StartCoroutine(Utils.Move(Main.t, startPosition, mainPosition, windowTransSpeed, Game.curves.transIn));
        Info.go.SetActive(true);
        StartCoroutine(ShowInfoCR(true));
        ShowingMain = true;
        ShowingInv = false;
    }

    /// <summary>
    /// If Info is hidden, Main leaves and Inv enters without waiting. Otherwise Info leaves first
    /// and the windows move one after the other. Then, if any runes exist, Info shows the rune at
    /// invClickIndex, which is 0 after Init.
    /// </summary>
    public static IEnumerator TransToInvCR()
    {
        buttonCloseInv.gameObject.SetActive(true);
        if(!showingInfo)
        {
            yield return Instance.StartCoroutine(Utils.Move(Main.t, mainPosition, endPosition, windowTransSpeed, Game.curves.transOut, false, 0, delegate { }));
            Instance.StartCoroutine(Utils.Move(Inv.t, startPosition, mainPosition, windowTransSpeed, Game.curves.transOut, false, 0, delegate { }));
        }
        else
        {
            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoEndPos, infoHiddenPos, infoTransSpeed, Game.curves.transIn));
            Info.go.SetActive(false);
            showingInfo = false;            
            yield return Instance.StartCoroutine(Utils.Move(Main.t, mainPosition, endPosition, windowTransSpeed, Game.curves.transIn, false, 0, delegate { }));
            yield return Instance.StartCoroutine(Utils.Move(Inv.t, startPosition, mainPosition, windowTransSpeed, Game.curves.transIn, false, 0, delegate { }));
            Info.go.SetActive(true);
            buttonCloseInv.gameObject.SetActive(true);
        }

        ShowingMain = false;
        ShowingInv = true;

        if (RuneManager.InvSlots.Count > 0)
        {
            RuneDef def = RuneManager.GetRuneDefFromInv(invClickIndex);
            clickedInvRuneDef = def;
            SetInfo(def == null, def);
            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoHiddenPos, infoEndPos, infoTransSpeed, Game.curves.transIn));
            showingInfo = true;
        }
    }

    /// <summary>
    /// This is the mirror of TransToInvCR. When equip is set and a rune was chosen, it reads the
    /// slot's rune after EquipRuneToSlot has stored it. It then shows that rune, plays the cheer
    /// and a slot explosion tinted with the rune's colour, plays a sound and rebuilds. Without an
    /// equip, it clears equipClickIndex so the same slot can be clicked again.
    /// </summary>
    public static IEnumerator TransToMainCR(bool equip = false)
    {
        buttonCloseInv.gameObject.SetActive(false);
        if(!showingInfo)
        {
            yield return Instance.StartCoroutine(Utils.Move(Inv.t, mainPosition, endPosition, windowTransSpeed, Game.curves.transOut, false, 0, delegate { }));
            Instance.StartCoroutine(Utils.Move(Main.t, startPosition, mainPosition, windowTransSpeed, Game.curves.transIn, false, 0, delegate { }));
        }
        else
        {
            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoEndPos, infoHiddenPos, infoTransSpeed, Game.curves.transOut));
            Info.go.SetActive(false);
            showingInfo = false;
            yield return Instance.StartCoroutine(Utils.Move(Inv.t, mainPosition, endPosition, windowTransSpeed, Game.curves.transOut, false, 0, delegate { }));
            yield return Instance.StartCoroutine(Utils.Move(Main.t, startPosition, mainPosition, windowTransSpeed, Game.curves.transIn, false, 0, delegate { }));
            Info.go.SetActive(true);
        }

        ShowingMain = true;
        ShowingInv = false;

        if (equip && clickedInvRuneDef != null)
        {
            RuneDef rune = RuneManager.EquipSlots[equipClickIndex];

            yield return Instance.StartCoroutine(ShowInfoCR(rune == null, clickedInvRuneDef, true, equipClickIndex));
            Cheer();
            buds["EquipSlot_" + equipClickIndex + "_Explosion"].go.SetActive(true);
            buds["EquipSlot_" + equipClickIndex + "_Explosion"].Get<UISprite>().color = RuneManager.GetRuneColor(rune);
            Game.SoundM.Play2DSound(E.SoundList.PlayerHitStaticObject);
            UpdateGridAndEquipped();
        }
        else
        {
            equipClickIndex = -1;
        }

    }

    /// <summary>
    /// The popup is removed in the Move callback only after Main has left, while clickedInvRuneDef
    /// is cleared at once, before that slide ends.
    /// </summary>
    public static IEnumerator TransitionOutCR()
    {
        if (!showingInfo)
        {
            Instance.StartCoroutine(Utils.Move(Main.t, mainPosition, endPosition, windowTransSpeed, Game.curves.transOut, false, 0, delegate {
                cmpRunes.Clear();
                Game.PopupM.RemoveActivePopup(false);
            }));
        }
        else
        {
            yield return Instance.StartCoroutine(Utils.Move(Info.t, infoEndPos, infoHiddenPos, infoTransSpeed, Game.curves.transOut));
            Info.go.SetActive(false);
            Instance.StartCoroutine(Utils.Move(Main.t, mainPosition, endPosition, windowTransSpeed, Game.curves.transOut, false, 0, delegate {
                cmpRunes.Clear();
                Game.PopupM.RemoveActivePopup(false);
            }));            
        }
        clickedInvRuneDef = null;
    }

    /// <summary>
    /// Swaps the idle sprite for the cheer sprite and flashes the outline. flashDur of 2 and delay
    /// of 0.5 go to the width ping-pong, and the outline colour runs from white to the chosen
    /// rune's colour.
    /// </summary>
    public static void Cheer()
    {
        PlayerCheer.gameObject.SetActive(true);
        PlayerIdle.gameObject.SetActive(false);
        float flashDur = 2f;
        float delay = 0.5f;
        Game.PingPongMaterialVal(cheerMaterial, "_OutlineWidth", 0, flashDur, delay, false, 0);
        Game.PingPongMaterialColor(cheerMaterial, "_OutlineColor", Color.white, RuneManager.GetRuneColor(clickedInvRuneDef), delay, false);
        PlayerCheer.Play();
    }

    public void PlayerCheerFinished()
    {
        // The idle pose returns one second after the cheer animation reports that it has finished.
        Game.DelayedFunction(1f, delegate { PlayerCheer.gameObject.SetActive(false); PlayerIdle.gameObject.SetActive(true); });
    }

}
