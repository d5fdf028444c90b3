/*
 * Central UI controller for the scene. Awake loads the atlases, finds each panel GameObject by a
 * name built from the Panels enum, and caches the panel, notification and transition components
 * that every other method relies on. ShowPanel and HidePanel keep at most one panel active and
 * record it in curPanel, which decides what the update methods refresh. Static queues recycle
 * enemy HP bars and attack symbols. Other methods size damage labels, forward notifications to
 * their components, open premium shop popups, turn raw attribute values into display numbers, and
 * start screen fades and wipes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIManager : MonoBehaviour {
    /// <summary>
    /// These queues are static, so every UIManager shares them. Only the Pool methods fill them and
    /// only the Get methods drain them.
    /// </summary>
    private static readonly Queue<cmpEnemyHPBar> HPBarPool = new Queue<cmpEnemyHPBar>();
    private static readonly Queue<CmpAttackSymbol> AtkSymbolPool = new Queue<CmpAttackSymbol>();

    // ========================================================================
    // ENUMERATORS
    // ========================================================================
    public enum Panels {
        /// <summary>
        /// The order matters: Awake finds index i under the name "panel" plus that member's name,
        /// so HUD (3) maps to "panelHUD". none is 10, past the end of the 10-slot panelObjects
        /// array, so it has no slot and ShowPanel skips it.
        /// </summary>
        MainMenu,
        Instructions,
        GameOver,
        HUD,
        LevelEnd,
        Intro,
        Player,
        GameMode,
        WorldMap,
        Minigame,
        none,
    }

    // ========================================================================
    // FIELDS
    // ========================================================================
    public Panels curPanel;

    // --------------------------------------------------------------
    // PUBLIC
    // --------------------------------------------------------------
    public GameObject[] panelObjects = new GameObject[10];

    // --------------------------------------------------------------
    // PRIVATE
    // --------------------------------------------------------------

    private UIWidget containerLoot;
    private UILabel labelLoot;
    private Transform PanelComponents;

    /// <summary>
    /// Found under the UI camera's panelComponents child in Awake; the Show methods below hand
    /// their data to these.
    /// </summary>
    private CmpAchievementUnlocked cmpAchievementUnlocked;
    private CmpQuestCompletion cmpQuestCompletion;
    private CmpItemFound cmpItemFound;
    private CmpTextSlideout cmpTextSlideout;
    private CmpTip cmpTip;

    // --------------------------------------------------------------
    // HIDDEN
    // --------------------------------------------------------------
    public Camera uiCamera;
    [HideInInspector]
    public MainMenu mainMenu;
    [HideInInspector]
    public Instructions instructions;
    [HideInInspector]
    public GameOver gameOver;
    [HideInInspector]
    public HUD hud;
    [HideInInspector]
    public PanelLevelEnd panelLevelEnd;
    [HideInInspector]
    public PanelIntro panelIntro;
    [HideInInspector]
    public PanelPlayer panelPlayer;
    [HideInInspector]
    public PanelGameMode panelGameMode;
    [HideInInspector]
    public PanelWorldMap panelWorldMap;
    [HideInInspector]
    public PanelMinigame panelMinigame;

    // --------------------------------------------------------------
    // HIDDEN - TRANSITION REFERENCES
    // --------------------------------------------------------------
    [HideInInspector]
    private GameObject screenWipe;
    [HideInInspector]
    private GameObject screenFade;
    [HideInInspector]
    private UVShrinker uvShrinker;
    [HideInInspector]
    public RetroFade uiFader;

    // --------------------------------------------------------------
    // HIDDEN -ATLASES
    // --------------------------------------------------------------
    [HideInInspector]
    public UIAtlas gearAtlas;
    [HideInInspector]
    public UIAtlas itemAtlas;
    [HideInInspector]
    public UIAtlas uiAtlas;
    [HideInInspector]
    public UIAtlas bigAtlas;
    [HideInInspector]
    public UIAtlas new2018Atlas;

    public bool ShouldShowQuit;


    // ========================================================================
    // METHODS
    // ========================================================================

    // ----------------------------------------------------
    // METHOD :: AWAKE
    // ----------------------------------------------------
    void Awake() {
        gearAtlas = Resources.Load("Atlas/Gear", typeof(UIAtlas)) as UIAtlas;
        itemAtlas = Resources.Load("Atlas/Items", typeof(UIAtlas)) as UIAtlas;
        uiAtlas = Resources.Load("Atlas/UI_Atlas", typeof(UIAtlas)) as UIAtlas;
        bigAtlas = Resources.Load("Atlas/BigAtlas", typeof(UIAtlas)) as UIAtlas;
        new2018Atlas = Resources.Load("Atlas/2018", typeof(UIAtlas)) as UIAtlas;

        // Get references to panels
        for(int i = 0; i < panelObjects.Length; i++) {
            // GameObject.Find returns only active objects, so every panel must be active in the
            // scene at load. An inactive panel leaves a null entry, and the GetComponent calls
            // below and ShowPanel's loop then throw.
            panelObjects[i] = GameObject.Find("panel" + ((Panels)i).ToString());
        }

        // References
        labelLoot = panelObjects[(int)Panels.HUD].transform.Find("containerLoot").Find("labelLoot").GetComponent<UILabel>();
        mainMenu = panelObjects[(int)Panels.MainMenu].GetComponent<MainMenu>();
        instructions = panelObjects[(int)Panels.Instructions].GetComponent<Instructions>();
        gameOver = panelObjects[(int)Panels.GameOver].GetComponent<GameOver>();
        hud = panelObjects[(int)Panels.HUD].GetComponent<HUD>();
        panelLevelEnd = panelObjects[(int)Panels.LevelEnd].GetComponent<PanelLevelEnd>();
        panelIntro = panelObjects[(int)Panels.Intro].GetComponent<PanelIntro>();
        panelPlayer = panelObjects[(int)Panels.Player].GetComponent<PanelPlayer>();
        panelGameMode = panelObjects[(int)Panels.GameMode].GetComponent<PanelGameMode>();
        panelWorldMap = panelObjects[(int)Panels.WorldMap].GetComponent<PanelWorldMap>();
        panelMinigame = panelObjects[(int)Panels.Minigame].GetComponent<PanelMinigame>();
        containerLoot = panelObjects[(int)Panels.HUD].transform.Find("containerLoot").GetComponent<UIWidget>();
        // The loot readout starts invisible; UpdateLoot shows it and the Loot coroutine fades it
        // out again.
        containerLoot.alpha = 0;

        // References
        uiCamera = GameObject.Find("UI Root").transform.Find("Camera").GetComponent<Camera>();
        PanelComponents = uiCamera.transform.Find("panelComponents").transform;

        cmpAchievementUnlocked = PanelComponents.Find("cmpAchievementUnlocked").GetComponent<CmpAchievementUnlocked>();
        cmpQuestCompletion = PanelComponents.Find("cmpQuestCompletion").GetComponent<CmpQuestCompletion>();
        cmpItemFound = uiCamera.transform.Find("panelComponents").transform.Find("cmpItemFound").GetComponent<CmpItemFound>();
        cmpTextSlideout = uiCamera.transform.Find("panelComponents").transform.Find("cmpTextSlideout").GetComponent<CmpTextSlideout>();
        cmpTip = uiCamera.transform.Find("panelComponents").transform.Find("cmpTip").GetComponent<CmpTip>();

        screenWipe =  GameObject.Find("Main Camera").transform.Find("cmpScreenWipe").gameObject;
        screenFade = GameObject.Find("cmpFade").gameObject;


        uvShrinker = screenWipe.GetComponent<UVShrinker>();
        uiFader = screenFade.GetComponent<RetroFade>();

        // The wipe is found before it is deactivated. It stays hidden until NewAreaWipe or
        // EndAreaWipe turns it back on.
        screenWipe.SetActive(false);
    }

    /// <summary>
    /// Projects the world point through the main camera into the UI camera's space, local to t when
    /// given, and drops z.
    /// </summary>
    public Vector2 WorldToUI(Vector3 pos, Transform t = null) {
        return NGUIMath.WorldToLocalPoint(pos, Camera.main, uiCamera, t).Vec2();
    }

    // ----------------------------------------------------
    // METHOD :: UPDATE LOOT TEXT
    // ----------------------------------------------------
    public void UpdateLoot(string type) {
        // An empty string leaves the current text and fade untouched.
        if(type != string.Empty) {
            containerLoot.alpha = 1;
            labelLoot.text = type;
            // A new text stops the earlier fade, so only one fade writes the alpha.
            StopCoroutine("Loot");
            // Starting by name is what lets StopCoroutine("Loot") find and stop it. The label
            // holds full alpha for this 1 second delay before fading.
            StartCoroutine("Loot", 1f);
        }
    }

    public void CreateDamageLabelColoredOL(float damage, Vector3 pos, Color color, Color outline) {
        if(Game.PlayerM.CurPlayer.optionToggles[(int)E.MoreOptions.HideDamageNumbers] != true) {
            // Size grows with damage inside 1..150 and maps to 0.5..1.0: 75 damage gives 0.5 +
            // 0.25 = 0.75, 300 clamps to 150 and gives 1.0, and 0 clamps to 1 and gives about
            // 0.503. The shown text still uses the unclamped damage.
            var damageClamped = Mathf.Clamp(damage, 1, 150);
            var sizeModifier = 0.5f + ((damageClamped / 150) / 2);
            FXManager.SpawnDamageLabelOL(pos.WorldToNGUI(), damage.ToString(), color, outline, sizeModifier);
        }
    }

    public void CreateDamageLabel(float damage, Vector3 pos, Color color) {
        if(Game.PlayerM.CurPlayer.optionToggles[(int)E.MoreOptions.HideDamageNumbers] != true) {
            // Same scale as CreateDamageLabelColoredOL: 150 or more damage gives 1.0, and the
            // smallest hits give about 0.5.
            var damageClamped = Mathf.Clamp(damage, 1, 150);
            var sizeModifier = 0.5f + ((damageClamped / 150) / 2);
            FXManager.SpawnDamageLabel(pos.WorldToNGUI(), damage.ToString(), color, sizeModifier);
        }
    }

    public void CreateScrollLabel(Vector3 pos, string text, Color? color, int fontModifier = 0) {
        FXManager.SpawnScrollLabel(pos.WorldToNGUI(), text, color, fontModifier);
    }

    public static void PoolEnemyHPBar(cmpEnemyHPBar Bar) {
        // There is no duplicate check: pooling the same bar twice queues it twice, and two later
        // Get calls return the same object.
        HPBarPool.Enqueue(Bar);
        Bar.gameObject.SetActive(false);
    }

    public static cmpEnemyHPBar GetEnemyHPBar() {
        cmpEnemyHPBar ret;
        // Reused bars are only reactivated. Init and parenting run once, when a bar is first
        // created.
        if(HPBarPool.Count > 0) {
            ret = HPBarPool.Dequeue();
            ret.gameObject.SetActive(true);
        } else {
            ret = GameResources.InstantiateResource<cmpEnemyHPBar>("UI/Cmps/cmpHPBar");
            ret.Init();

            ret.transform.SetParent(FXManager.FXUIParent);
        }

        return ret;
    }

    public static void PoolEnemyAtkSymbol(CmpAttackSymbol Symbol) {
        AtkSymbolPool.Enqueue(Symbol);
        Symbol.gameObject.SetActive(false);
    }

    public static CmpAttackSymbol GetEnemyAtkSymbol() {
        CmpAttackSymbol ret;
        if(AtkSymbolPool.Count > 0) {
            ret = AtkSymbolPool.Dequeue();
            ret.gameObject.SetActive(true);
        } else {
            ret = GameResources.InstantiateResource<CmpAttackSymbol>("UI/Cmps/cmpAttackSymbol");
            ret.Init();

            ret.transform.SetParent(FXManager.FXUIParent);
            // SetParent keeps the world scale by default, so the local scale is set back to one
            // afterwards. HP bars get no such reset.
            ret.transform.localScale = Vector3.one;
        }

        return ret;
    }

    IEnumerator Loot(float delay) {
        yield return new WaitForSeconds(delay);
        // Alpha falls in 100 steps from 1 to 0.01 at i = 99, so it never reaches exactly 0. Each
        // wait lasts at least a frame, so the fade takes at least 100 frames.
        for(int i = 0; i < 100; i++) {
            containerLoot.alpha = 1 - (i / 100f);
            yield return new WaitForSeconds(.01f);
        }
    }

    /// <summary>
    /// These Show methods only pass the data on; queueing and display belong to each component.
    /// </summary>
    public void ShowAchievementUnlocked(AchievementDef def) {
        cmpAchievementUnlocked.AddAchievement(def);
    }

    public void ShowQuestCompletion(CrusadeDef def) {
        cmpQuestCompletion.AddQuestComplete(def);
    }

    public void ShowItemFound(UseItemDef def) {
        cmpItemFound.AddItemFound(def);
    }

    public void ShowTextSlideout(string text) {
        cmpTextSlideout.AddText(text);
    }

    public void ShowTipText(MapNodeTipInfo _toDisplay) {
        cmpTip.Add(_toDisplay);
    }
    public void CloseTipText(string text = "") {
        cmpTip.CloseText(text);
    }

    public void UpdatePlayerHeader() {
        // The refresh is skipped unless the player panel is the current one.
        if(curPanel == Panels.Player) {
            panelPlayer.UpdateHeader();
        }
    }

    // ----------------------------------------------------
    // METHOD :: SHOW / HIDE PANELS
    // ----------------------------------------------------

    public void ShowPanel(Panels panel, Context ctx = null) {

        // Reset Current Panel
        curPanel = panel;

        // Hide other panels
        foreach(GameObject go in panelObjects) {
            // The target panel is turned off as well, so it is always reactivated before Init runs
            // with ctx. With Panels.none every panel stays hidden.
            go.SetActive(false);
        }

        // Show Panels
        if(curPanel != Panels.none) {
            panelObjects[(int)curPanel].SetActive(true);
            // Each panel GameObject needs a Panel component, or this throws.
            panelObjects[(int)curPanel].GetComponent<Panel>().Init(ctx);
        }
    }

    public void HidePanel(bool hideCurrent = true) {
        // Hide other panels
        foreach(GameObject go in panelObjects) {
            go.SetActive(false);
        }

        // With none current, UpdatePlayerHeader and UpdateCurrentPanel refresh nothing until the
        // next ShowPanel.
        curPanel = Panels.none;
    }


    // ----------------------------------------------------
    // METHOD :: CURRENCY BUYING POP-UPS
    // ----------------------------------------------------

    public static void ShowNotEnoughCurrencyPopup(bool gold, Action updateCallback) {
        // Both branches end by opening the premium shop on tab 0.
        if(gold) {
            ShowNotEnoughGoldPopup(updateCallback);
        } else {
            ShowNotEnoughEpicPopup(updateCallback);
        }
    }

    // ----------------------------------------------------
    // METHOD :: PROMO / BUNDLE / PARTY QUEST STATE
    // ----------------------------------------------------

    public void SetPromoState(bool state) {
        // The checks run in order, and the first missing reference logs and returns before either
        // promo object is changed.
        if(hud == null) {
            Debug.Log("[RETURNING NULL] hud. **SCENE == FUBARED** (MAKE SURE ALL PANELS ARE ACTIVE AND SAVE IT)");
            return;
        }
        if(hud.containerPromo == null) {
            Debug.Log("[RETURNING NULL] hud.containerPromo.");
            return;
        }
        if(panelPlayer == null) {
            Debug.Log("[RETURNING NULL] panelPlayer");
            return;
        }
        if(panelPlayer.buttonPromo == null) {
            Debug.Log("[RETURNING NULL] panelPlayer.buttonPromo");
            return;
        }

        if(hud.containerPromo) {
            hud.containerPromo.SetActive(state);
        }
        if(panelPlayer.buttonPromo) {
            panelPlayer.buttonPromo.SetActive(state);
        }
        Debug.Log("SET PROMO STATE..");
    }

    public void SetBundleState(bool bundleActive) {
        if(panelPlayer.buttonBundle) {
            panelPlayer.buttonBundle.SetActive(bundleActive);
        }
    }

    /// <summary>
    /// The party quest button follows state. When it is hidden, the notification dot is left as it
    /// was.
    /// </summary>
    public void SetPartyQuestState(bool state) {
        Utils.SetActive(panelPlayer.buttonPartyQuest, state);
        if(state) {
            bool showNotif = false;
            GlobalGoalInfo goalInfo = SaveDataManager.SaveData.goalInformation;
            if(goalInfo != null) {
                // In tier 2 the dot shows until the tier 1 reward notice is seen. In tier 3 with
                // nothing left, the dot shows until the tier 3 notice is seen, and the tier 2
                // notice is also marked seen. Tier 3 with work left shows it until the tier 2
                // notice is seen. Other tiers rely only on the global check.
                int tier = goalInfo.GetTier();
                int leftOfTier = goalInfo.GetLeftOfTier(tier);
                // Clamped at 0, so Goal 1000 with Current 1200 counts as 0 left and the global
                // goal as reached.
                int globalLeft = Mathf.Max(0, goalInfo.oldGoal.Goal - goalInfo.oldGoal.Current);
                switch(tier) {
                    case 2:
                        if(!goalInfo.sawTier1RewardNotif) {
                            showNotif = true;
                        }
                        break;
                    case 3:
                        if(leftOfTier <= 0 && !goalInfo.sawTier3RewardNotif) {
                            goalInfo.sawTier2RewardNotif = true;
                            showNotif = true;
                        } else if(leftOfTier > 0 && !goalInfo.sawTier2RewardNotif) {
                            showNotif = true;
                        }
                        break;
                }
                if(globalLeft <= 0 && !goalInfo.sawGlobalGoalRewardNotif) {
                    showNotif = true;
                }
            }
            // With no goal information saved, the dot is hidden.
            panelPlayer.partyQuestNotif.SetActive(showNotif);
        }
    }

    public string GetQuestIconName(bool isHudIcon = true) {
        // The same name is returned whatever isHudIcon is.
        return "quest_Icon";
    }

    public static void ShowNotEnoughGoldPopup(Action callback = null) {
        // A multicast delegate runs in the order its parts were added, so the caller's callback
        // runs before the shop opens. A null callback becomes the shop opener alone.
        callback += GoldAndEpicCoinsPopupCallback;
        Game.PopupM.CreateConfirmation(new object[] { "Need Gold", "Not enough Gold. Want to get some more?" }, false, callback);
    }

    public static void ShowNotEnoughEpicPopup(Action callback = null) {
        callback += GoldAndEpicCoinsPopupCallback;
        Game.PopupM.CreateConfirmation(new object[] { "Need Epic Coins", "Not enough Epic Coins. Want to get some more?" }, false, callback);
    }

    public static void ShowNotEnoughPetOrbPopup(Action callback = null) {
        callback += PetOrbPopupCallback;
        Game.PopupM.CreateConfirmation(new object[] { "Need Orbs", "Not enough Orbs. Want to get some more?" }, false, callback);
    }

    public static void ShowNotEnoughChallengeTickets(Action callback = null) {
        callback += ChallengeTicketPopupCallback;
        Game.PopupM.CreateConfirmation(new object[] { "Need Tickets", "Not enough Challenge Tickets. Want to get some more?" }, false, callback);
    }

    private static void GoldAndEpicCoinsPopupCallback() {
        Game.PopupM.SetActivePopup(E.PopupList.PremiumShop, false).GetComponent<PopupPremiumShop>().Init(0);
    }

    /// <summary>
    /// Pet orbs and challenge tickets open shop tab 1; gold and epic coins open tab 0.
    /// </summary>
    private static void PetOrbPopupCallback() {
        Game.PopupM.SetActivePopup(E.PopupList.PremiumShop, false).GetComponent<PopupPremiumShop>().Init(1);
    }

    private static void ChallengeTicketPopupCallback() {
        Game.PopupM.SetActivePopup(E.PopupList.PremiumShop, false).GetComponent<PopupPremiumShop>().Init(1);
    }

    // ----------------------------------------------------
    // METHOD :: FADE IN/OUT UI PANEL
    // ----------------------------------------------------
    private IEnumerator FadeInPanel(UIPanel widget, bool fadeIn = true, float speed = 1f, Panels panel = Panels.none) {
        // speed is the fade's length in seconds: with speed 2 and 0.5 s frames, alpha moves 0.25 a
        // frame and takes 4 frames. The last value can pass 1 or 0 by up to one step.
        float t = fadeIn ? 0 : 1;
        widget.alpha = t;
        if(fadeIn) {
            while(t < 1f) {
                t += Game.Clock.deltaTime / speed;
                widget.alpha = t;
                yield return null;
            }
        } else {
            while(t > 0f) {
                t -= Game.Clock.deltaTime / speed;
                widget.alpha = t;
                yield return null;
            }
            // After a fade-out, the given panel's Hide runs. The default none skips it.
            if(panel != Panels.none) {
                panelObjects[(int)panel].GetComponent<Panel>().Hide();
            }
        }
    }

    public void UpdateCurrentPanel() {
        // Only the player and world map panels have a refresh; any other current panel is left
        // alone.
        switch(curPanel) {
            case Panels.Player:
                panelPlayer.UpdateHeader();
                break;
            case Panels.WorldMap:
                panelWorldMap.UpdateContents();
                break;
        }
    }

    public float GetAttribDisplayValue(E.Attribs attrib, float attribValue = -9999, bool isDiff = false, GearDef gear =null) {
        // Without game data there are no attribute definitions to read, so 0 is shown.
        if(Game.Data == null) {
            return 0;
        }

        AttributeDef stat = Game.Data.attributes.attributeData[(int)attrib];

        float statValue;
        // A gear piece with legendary levels always uses the legendary value, and attribValue is
        // ignored.
        if(gear != null && gear.legendaryLevelCount > 0) {
            statValue = GearManager.GetLegendaryGearAttribValue(attrib, gear);
        } else {
            // -9999 means no value was passed, so the player's current value is used.
            statValue = attribValue == -9999? Game.PlayerM.GetAttribValue(attrib) : attribValue;
        }

        if(stat.valueClamp != null) {
            // The range minimum is added to a value below it, and to every diff. With a minimum of
            // -50, a diff of 5 becomes -45 before remapping.
            if(statValue < stat.valueClamp[0] || isDiff) { statValue += stat.valueClamp[0]; }
        }

        // If have display clamp convert valueClamps to displayClamps (negatives and such are handled here)
        if(stat.valueClamp != null && stat.displayClamp != null) {
            // Values are moved from the value range into the display range, which is where
            // negative values get handled.
            statValue = Utils.Remap(statValue, stat.valueClamp[0], stat.valueClamp[1], stat.displayClamp[0], stat.displayClamp[1]);
        }
        // Otherwise simply apply the display modifier
        if(stat.displayClamp == null && stat.displayValueModifier != 1.00f) {
            // Without a display range, the modifier scales the value and rounds it: 0.25 with a
            // modifier of 100 gives 25.
            statValue = Mathf.Round(statValue * stat.displayValueModifier);
        }
        // Flip sign when isLowerBetter
        if(stat.isLowerBetter && stat.displayClamp != null) {
            // The sign flips only on the display range path, so a modifier-only stat keeps its
            // sign even when lower is better.
            statValue *= -1;
        }

        return Mathf.RoundToInt(statValue);
    }

    public void AreaFade(float accel, float stepSize, float dir, Color color = new Color()) {
        // The fade object must be active before RetroFade starts; IsFading then reports its
        // progress.
        screenFade.SetActive(true);
        uiFader.StartFade(accel, stepSize, dir, color);
    }

    public bool IsFading() {
        return uiFader.isFading;
    }

    public void NewAreaWipe(float accel, float size, Color color = new Color()) {
        screenWipe.SetActive(true);
        // The coroutine runs on this UIManager, so disabling it stops the wipe partway.
        // EndAreaWipe does exactly the same steps.
        StartCoroutine(uvShrinker.ShinkTex(color, accel, size));
    }

    public void EndAreaWipe(float accel, float size, Color color = new Color()) {
        screenWipe.SetActive(true);
        StartCoroutine(uvShrinker.ShinkTex(color, accel, size));
    }

    /// <summary>
    /// Resets the shrinker after a wipe; only uvShrinker.Reset does the work.
    /// </summary>
    public void EndAreaWipeReset() { uvShrinker.Reset(); }

    public static void UIFollowTarget(Transform UIElement, Transform Target, Vector3 Offset) {
        // Viewport coordinates bridge the two cameras. The viewport z, a distance from the main
        // camera, is reused as a distance from the UI camera. This static method reads the live
        // instance through Game.UI.
        Vector3 viewPos = Camera.main.WorldToViewportPoint(Target.position);
        Vector3 UIPos = Game.UI.uiCamera.ViewportToWorldPoint(viewPos);
        UIElement.position = UIPos + Offset;
    }
}
