/*
 * Drives the in-game heads-up display: `Awake` caches every child widget by name, `Init` sets
 * which containers show for the active game mode, and `Update` runs the per-frame fades. Other
 * game systems call the public methods to refresh labels and bars, start pop and flash effects,
 * lay out buff icons, and slide the boss health bar in and out. The fade timers are shared fields:
 * the public methods set them and `Update` counts them down with `Game.Clock.deltaTime`. All the
 * cached references come from `Awake`, so it must run before `Init`, `Update` or any public
 * method. `Start` hides the panel, and `Init` shows it again by reactivating the panel's own
 * GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class HUD : Panel
{
    /// <summary>
    /// Alpha of the low-stamina red flash. It moves back and forth between roughly 0 and 0.75 in
    /// the direction given by `damageFlashDir`, and is reset to 0 once stamina is back at 20% or
    /// more.
    /// </summary>
    private float damageFlashCounter = 0f;

    /// <summary>
    /// Either +1 or -1. `Update` flips it once the flash counter passes above 0.75 or below 0.
    /// </summary>
    private int damageFlashDir = 1;

    private float curseFlashCounter = 0f;

    private int curseFlashDir = 1;

    /// <summary>
    /// Alpha of the effect text. `ShowEffectText` sets it to 1.25, and `Update` drains it at twice
    /// clock speed, so it reaches zero after 0.625 seconds of unpaused time.
    /// </summary>
    private float effectTextTimer = 0f;

    /// <summary>
    /// Extra scale added to 1 on all three axes of the effect text. It starts at 0.5 and falls by 8
    /// per second until it is no longer positive, so the pop lasts about 0.0625 seconds.
    /// </summary>
    private float effectTextScaler = 0f;

    /// <summary>
    /// Countdown that `ShowLevel` sets to 4. `Update` uses it directly as the level-name
    /// container's alpha, so the name fades as it falls toward zero.
    /// </summary>
    private float levelLblTimer = 0f;

    /// <summary>
    /// Per-splat alpha countdowns. Each index matches the same index in `spriteScreenSplats`, and
    /// `ScreenSplat` rearms one of them.
    /// </summary>
    private float[] screenSplatCounter = new float[3];

    private GameObject containerEnemyDetails;

    private GameObject containerPause;

    private GameObject containerGold;

    private GameObject containerEpic;

    private GameObject containerCombo;

    private GameObject containerStamina;

    private GameObject containerDistance;

    private GameObject containerMagic;

    private GameObject containerProgress;

    private GameObject containerDailyDLevel;

    /// <summary>
    /// Kept as a `UIWidget` rather than a GameObject so that `Update` can set its alpha for the
    /// level-name fade.
    /// </summary>
    private UIWidget containerLevelName;

    private GameObject containerSkills;

    private GameObject containerSpells;

    private GameObject containerItems;

    private GameObject containerUsePet;

    private GameObject containerBossHP;

    private GameObject containerScreenSplats;

    private GameObject containerGuideBlock;

    private GameObject containerBossNear;

    private GameObject containerCheat;

    private Transform containerEventNear;

    private GameObject containerScore;

    private GameObject containerAreaComplete;

    private GameObject containerSpecialItem;

    private GameObject containerDamageFlash;

    private GameObject containerOffer;

    public GameObject containerPromo;

    private GameObject containerDailyDHub;

    public GameObject containerFirstEntryArrows;

    public UILabel FPS;

    public GameObject containerDehydrate;

    public UISprite dehydrateLabel;

    public GameObject containerFrozen;

    public UISprite frozenLabel;

    private GameObject tapDashContainer;

    public GameObject containerCursed;

    /// <summary>
    /// Five skull sprites, found in `Awake` under the names `spriteSkull_0` to `spriteSkull_4`.
    /// </summary>
    public UISprite[] cursedSkulls;

    public GameObject containerReviveBonus;

    public UISprite reviveBonusSprite;

    private TweenAlpha reviveTweenAlpha;

    /// <summary>
    /// Seconds left on the revive bonus. `UpdateReviveBonus` counts it down while it is positive.
    /// </summary>
    private float reviveBonusTimeLeft;

    /// <summary>
    /// Starting length of the revive bonus. It is the denominator of the fraction that speeds up
    /// the pulse as time runs out.
    /// </summary>
    private float reviveMaxBonusTime;

    /// <summary>
    /// These public labels are marked `NonSerialized`, so Unity does not store them. Their values
    /// come only from the lookups in `Awake`.
    /// </summary>
    [NonSerialized]
    public UILabel labelDistance;

    [NonSerialized]
    public UILabel labelEnemyHP;

    [NonSerialized]
    public UILabel labelEnemyName;

    [NonSerialized]
    public UILabel labelCombo;

    [NonSerialized]
    public UILabel labelGold;

    [NonSerialized]
    public UILabel labelEpic;

    [NonSerialized]
    public UILabel labelMagic;

    [NonSerialized]
    public UILabel labelLevelName;

    [NonSerialized]
    public UILabel labelEffectText;

    [NonSerialized]
    public UILabel labelDebugText;

    [NonSerialized]
    public UILabel labelWave;

    [NonSerialized]
    public UILabel labelHP;

    [NonSerialized]
    public UILabel labelScore;

    [NonSerialized]
    public UILabel labelDailyDLev;

    [NonSerialized]
    public UILabel labelAreaComplete;

    [NonSerialized]
    public UILabel eventNearLabel;

    private GameObject labelGoldBonus;

    private UISprite spriteStamina;

    private UISprite spriteEnemyHP;

    private UISprite spriteMagicFill;

    private UISprite spriteDistanceFill;

    private UISprite spriteDistanceIcon;

    private UISprite spriteHeart;

    private UISprite spriteHeartBig;

    private UISprite spriteGoldIcon;

    private UISprite spriteManaIcon;

    private UISprite spriteHeartBigFlash;

    private UISprite spriteStaminaFlash;

    private UISprite spriteManaIconFlash;

    private UISprite spriteMagicFillFlash;

    private UISprite spriteScreenFlash;

    private UISprite spriteWipe;

    private UISprite spriteBossHP;

    private UISprite spriteBossHPFlash;

    private UISprite spriteBossIcon;

    private UISprite spriteDamageFlash;

    private UISprite spriteCurseFlash;

    private TweenAlpha spriteCurseAlphaTween;

    private UISprite spriteSkillArrow;

    private UISprite spriteLoopIcon;

    /// <summary>
    /// Hint arrows, in order: index 0 on the first item button, 1 on the first spell button, 2 on
    /// the pet button. `CheckUseArrows` toggles them.
    /// </summary>
    private UISprite[] spriteUseArrows = new UISprite[3];

    private UISprite[] spriteScreenSplats = new UISprite[3];

    private UISprite spriteRoleIcon;

    private UISprite[] spriteCircleWipes = new UISprite[5];

    private ButtonHUDUseItem[] buttonUseItems = new ButtonHUDUseItem[3];

    private ButtonHUDUseItem buttonSpecialItem;

    private ButtonHUDUseSpell[] buttonUseSpells = new ButtonHUDUseSpell[3];

    public ButtonHUDUsePet buttonUsePet;

    private DailyDungeonHubButtons[] dailyDungeonHubButtons;

    private UIWidget widgetCombo;

    private UIWidget widgetManaBar;

    private UIWidget containerEffectText;

    private UIWidget containerBuffs;

    private GameObject containerDebugText;

    private GameObject containerCurseFlash;

    private GameObject cmpBuffPrefab;

    /// <summary>
    /// Pool of eight buff icons built once in `Awake`. `InitBuffIcons` and `SendBuffsInCR` reuse
    /// them by index.
    /// </summary>
    private cmpBuff[] cmpBuffs;

    private float staminaMaxWidth;

    /// <summary>
    /// Scale and fade effects for the gold, epic, stamina and magic pops run through these
    /// components.
    /// </summary>
    private UIObject goldUIObject;

    private UIObject epicUIObject;

    private UIObject staminaUIObject;

    private UIObject magicUIObject;

    /// <summary>
    /// Offer shout-out component, found under the offer container and switched off in `Awake`. It
    /// is public for callers outside this panel.
    /// </summary>
    [NonSerialized]
    public CmpShoutoutOffer shoutOutOffer;

    /// <summary>
    /// Every reference is found by child name or path. If a child is renamed or missing, `Find`
    /// returns null and the following `.gameObject` or `GetComponent` throws, which stops the rest
    /// of `Awake`. Lookup order matters wherever a lookup starts from a reference cached on an
    /// earlier line.
    /// </summary>
    public override void Awake()
    {
        // The base panel setup runs before any child lookups.
        base.Awake();

        FPS = base.transform.Find("labelFPS").GetComponent<UILabel>();
        containerGold = base.transform.Find("containerGold").gameObject;
        containerPause = base.transform.Find("containerPause").gameObject;
        containerEpic = base.transform.Find("containerEpic").gameObject;
        containerCombo = base.transform.Find("containerCombo").gameObject;
        containerStamina = base.transform.Find("containerStamina").gameObject;
        containerDistance = base.transform.Find("containerDistance").gameObject;
        containerCheat = base.transform.Find("containerCheat").gameObject;
        // The cheat button only opens the cheats popup through the popup manager.
        containerCheat.transform.Find("buttonCheats").GetComponent<ButtonNGUI>().ClickCallback = () => Game.PopupM.SetActivePopup("popupCheats", false);
        containerEnemyDetails = base.transform.Find("containerEnemyDetails").gameObject;
        containerProgress = base.transform.Find("containerProgress").gameObject;
        containerDailyDLevel = base.transform.Find("containerDailyDLev").gameObject;
        containerDamageFlash = base.transform.Find("containerDamageFlash").gameObject;
        containerOffer = base.transform.Find("containerOffer").gameObject;
        containerLevelName = base.transform.Find("containerLevelName").GetComponent<UIWidget>();
        containerBuffs = containerLevelName.transform.Find("containerBuffs").GetComponent<UIWidget>();
        shoutOutOffer = Utils.GetComponentInChild<CmpShoutoutOffer>(containerOffer, "CmpShoutoutOffer");
        shoutOutOffer.SetStatus(status: false);
        // The buff icon prefab is loaded from Resources, and eight instances are made once under
        // the buffs container.
        cmpBuffPrefab = Resources.Load<GameObject>("Prefabs/cmpBuff");
        int buffCount = 8;
        cmpBuffs = new cmpBuff[buffCount];
        for (int i = 0; i < buffCount; i++)
        {
            GameObject buffObject = UnityEngine.Object.Instantiate(cmpBuffPrefab, Vector3.zero, Quaternion.identity);
            // `worldPositionStays` is false so each icon takes its transform relative to the buffs
            // container rather than keeping its world placement.
            buffObject.transform.SetParent(containerBuffs.transform, worldPositionStays: false);
            buffObject.transform.localPosition = Vector3.zero;
            cmpBuffs[i] = new cmpBuff(buffObject);
        }
        containerSkills = base.transform.Find("containerSkills").gameObject;
        containerItems = base.transform.Find("containerItems").gameObject;
        containerSpecialItem = base.transform.Find("containerSpecialItem").gameObject;
        containerSpells = base.transform.Find("containerSpells").gameObject;
        containerMagic = containerSpells.transform.Find("containerMagic").gameObject;
        containerUsePet = base.transform.Find("containerPetAction").gameObject;
        containerBossHP = base.transform.Find("containerBossHP").gameObject;
        containerScreenSplats = base.transform.Find("containerScreenSplat").gameObject;
        containerGuideBlock = base.transform.Find("containerGuideBlock").gameObject;
        containerEffectText = base.transform.Find("containerEffectText").GetComponent<UIWidget>();
        containerDebugText = base.transform.Find("containerDebugText").gameObject;
        containerBossNear = base.transform.Find("containerBossNear").gameObject;
        // Kept as a Transform because `SetEventNear` toggles it through `Utils.SetActive` and its
        // label is found through the utility helper.
        containerEventNear = base.transform.Find("containerEventNear");
        eventNearLabel = Utils.GetComponentInChild<UILabel>(containerEventNear, "label");
        containerScore = base.transform.Find("containerScore").gameObject;
        containerAreaComplete = base.transform.Find("containerAreaComplete").gameObject;
        containerPromo = base.transform.Find("containerPromo").gameObject;
        containerPromo.SetActive(value: false);
        containerDailyDHub = base.transform.Find("containerDailyDHub").gameObject;
        containerFirstEntryArrows = containerDailyDHub.transform.Find("firstEntryArrows").gameObject;
        containerDehydrate = base.transform.Find("containerDehydrate").gameObject;
        containerFrozen = base.transform.Find("containerFrozen").gameObject;
        containerCursed = base.transform.Find("containerCursed").gameObject;
        tapDashContainer = base.transform.Find("containerTapDash").gameObject;
        containerReviveBonus = base.transform.Find("containerReviveBonus").gameObject;
        dailyDungeonHubButtons = containerDailyDHub.GetComponentsInChildren<DailyDungeonHubButtons>();
        goldUIObject = containerGold.GetComponent<UIObject>();
        epicUIObject = containerEpic.GetComponent<UIObject>();
        magicUIObject = containerMagic.GetComponent<UIObject>();
        staminaUIObject = containerStamina.GetComponent<UIObject>();
        labelAreaComplete = Utils.GetComponentInChild<UILabel>(containerAreaComplete.transform, "label");
        // The gold bonus text is the first child of the area-complete label. `ShowAreaComplete`
        // toggles it per mode.
        labelGoldBonus = labelAreaComplete.transform.GetChild(0).gameObject;
        labelDistance = containerDistance.transform.Find("labelDistance").GetComponent<UILabel>();
        labelEnemyHP = containerEnemyDetails.transform.Find("labelHP").GetComponent<UILabel>();
        labelEnemyName = containerEnemyDetails.transform.Find("labelName").GetComponent<UILabel>();
        labelCombo = containerCombo.transform.Find("labelCombo").GetComponent<UILabel>();
        labelGold = containerGold.transform.Find("labelGold").GetComponent<UILabel>();
        labelEpic = containerEpic.transform.Find("labelEpic").GetComponent<UILabel>();
        labelMagic = containerMagic.transform.Find("spriteMagicIcon").transform.Find("labelMagic").GetComponent<UILabel>();
        labelLevelName = containerLevelName.transform.Find("labelLevelName").GetComponent<UILabel>();
        labelEffectText = containerEffectText.transform.Find("labelEffect").GetComponent<UILabel>();
        labelDebugText = base.transform.Find("containerDebugText").transform.Find("labelText").GetComponent<UILabel>();
        labelWave = base.transform.Find("containerProgress").transform.Find("labelWave").GetComponent<UILabel>();
        labelHP = containerStamina.transform.Find("spriteHeartBig").transform.Find("labelHP").GetComponent<UILabel>();
        labelScore = containerScore.transform.Find("labelScore").GetComponent<UILabel>();
        labelDailyDLev = containerDailyDLevel.transform.Find("labelLevel").GetComponent<UILabel>();
        spriteStamina = containerStamina.transform.Find("spriteStaminaBar").GetComponent<UISprite>();
        // Records the stamina bar's width as laid out in the prefab.
        staminaMaxWidth = spriteStamina.width;
        spriteEnemyHP = containerEnemyDetails.transform.Find("spriteFill").GetComponent<UISprite>();
        spriteMagicFill = containerMagic.transform.Find("spriteMagicFill").GetComponent<UISprite>();
        spriteDistanceFill = containerProgress.transform.Find("spriteBarFill").GetComponent<UISprite>();
        spriteDistanceIcon = containerProgress.transform.Find("spriteIcon").GetComponent<UISprite>();
        spriteHeart = containerStamina.transform.Find("spriteHeart").GetComponent<UISprite>();
        spriteHeartBig = containerStamina.transform.Find("spriteHeartBig").GetComponent<UISprite>();
        spriteGoldIcon = containerGold.transform.Find("spriteIcon").GetComponent<UISprite>();
        spriteManaIcon = containerMagic.transform.Find("spriteMagicIcon").GetComponent<UISprite>();
        spriteHeartBigFlash = spriteHeartBig.transform.Find("spriteHeartBig_flash").GetComponent<UISprite>();
        spriteStaminaFlash = spriteStamina.transform.Find("spriteStaminaBar_flash").GetComponent<UISprite>();
        spriteManaIconFlash = spriteManaIcon.transform.Find("spriteMagicIcon_flash").GetComponent<UISprite>();
        spriteMagicFillFlash = spriteMagicFill.transform.Find("spriteMagicFill_flash").GetComponent<UISprite>();
        spriteScreenFlash = base.transform.Find("spriteFlash").GetComponent<UISprite>();
        spriteBossHP = containerBossHP.transform.Find("spriteBarFill").GetComponent<UISprite>();
        spriteBossHPFlash = containerBossHP.transform.Find("spriteBarFillFlash").GetComponent<UISprite>();
        spriteBossIcon = containerBossHP.transform.Find("spriteBossIcon").GetComponent<UISprite>();
        spriteDamageFlash = base.transform.Find("containerDamageFlash").Find("spriteFlash").GetComponent<UISprite>();
        containerCurseFlash = base.transform.Find("containerCurseFlash").gameObject;
        spriteCurseFlash = containerCurseFlash.transform.Find("spriteFlash").GetComponent<UISprite>();
        spriteCurseAlphaTween = base.transform.Find("containerCurseFlash").Find("spriteFlash").GetComponent<TweenAlpha>();
        spriteSkillArrow = containerSkills.transform.Find("spriteArrow").GetComponent<UISprite>();
        spriteLoopIcon = containerDistance.transform.Find("spriteLoop").GetComponent<UISprite>();
        // Item buttons are found as `buttonItem0`, `buttonItem1` and `buttonItem2`. The special
        // item sits apart as `buttonItem3` in its own container.
        for (int j = 0; j < buttonUseItems.Length; j++)
        {
            buttonUseItems[j] = base.transform.Find("containerItems").Find("buttonItem" + j).GetComponent<ButtonHUDUseItem>();
        }
        buttonSpecialItem = containerSpecialItem.transform.Find("buttonItem3").GetComponent<ButtonHUDUseItem>();
        // This loop is bounded by the item array length, which equals the spell array length of
        // three, so `buttonSpell0` to `buttonSpell2` are all filled.
        for (int k = 0; k < buttonUseItems.Length; k++)
        {
            buttonUseSpells[k] = base.transform.Find("containerSpells").Find("buttonSpell" + k).GetComponent<ButtonHUDUseSpell>();
        }
        buttonUsePet = containerUsePet.transform.Find("button").GetComponent<ButtonHUDUsePet>();
        // Each hint arrow is a child named `spriteArrow` under the first item button, the first
        // spell button and the pet button.
        spriteUseArrows[0] = buttonUseItems[0].transform.Find("spriteArrow").GetComponent<UISprite>();
        spriteUseArrows[1] = buttonUseSpells[0].transform.Find("spriteArrow").GetComponent<UISprite>();
        spriteUseArrows[2] = buttonUsePet.transform.Find("spriteArrow").GetComponent<UISprite>();
        widgetCombo = containerCombo.GetComponent<UIWidget>();
        for (int l = 0; l < spriteScreenSplats.Length; l++)
        {
            // Sprite names are one-based (`spriteSplat1` to `spriteSplat3`) while the array is
            // zero-based, hence `l + 1`.
            spriteScreenSplats[l] = containerScreenSplats.transform.Find("spriteSplat" + (l + 1)).GetComponent<UISprite>();
        }
        containerDailyDLevel.SetActive(value: false);
        containerDailyDHub.SetActive(value: false);
        reviveBonusSprite = containerReviveBonus.transform.Find("reviveBonusSprite").GetComponent<UISprite>();
        reviveTweenAlpha = containerReviveBonus.transform.Find("reviveBonusSprite").GetComponent<TweenAlpha>();
        dehydrateLabel = containerDehydrate.transform.Find("spriteBarFill").GetComponent<UISprite>();
        frozenLabel = containerFrozen.transform.Find("spriteBarFill").GetComponent<UISprite>();
        cursedSkulls = new UISprite[5];
        for (int m = 0; m < 5; m++)
        {
            cursedSkulls[m] = containerCursed.transform.Find("spriteSkull_" + m).GetComponent<UISprite>();
        }
        // Status overlays, the tap-dash prompt, the event banner and the promo and bundle states
        // all start off. Gameplay code turns them on as needed.
        containerDehydrate.SetActive(value: false);
        containerFrozen.SetActive(value: false);
        tapDashContainer.SetActive(value: false);
        containerCursed.SetActive(value: false);
        SetEventNear(turnOn: false);
        Game.UI.SetPromoState(false);
        Game.UI.SetBundleState(bundleActive: false);
    }

    /// <summary>
    /// Runs once after `Awake`, before this object's first `Update`. It leaves the whole panel
    /// inactive until `Init` reactivates it.
    /// </summary>
    private void Start()
    {
        Hide();
    }

    /// <summary>
    /// All timers advance on `Game.Clock.deltaTime` and return early while the clock is paused, so
    /// every fade freezes in place during a pause.
    /// </summary>
    private void Update()
    {
        if (Game.Clock.isPaused)
        {
            return;
        }

        if (levelLblTimer > 0f)
        {
            levelLblTimer -= Game.Clock.deltaTime;
            containerLevelName.alpha = levelLblTimer;
        }
        // The revive bonus only updates while time remains. `UpdateReviveBonus` hides its
        // container once time runs out.
        if (reviveBonusTimeLeft > 0f)
        {
            UpdateReviveBonus();
        }
        // Below 20% stamina the flash speed grows as stamina drops. At 10% the rate is 1.8 per
        // second, so one sweep over the 0.75 range takes about 0.42 seconds.
        float staminaPercent = Game.PlayerM.GetStaminaPercent();
        if (staminaPercent < 0.2f)
        {
            damageFlashCounter += Game.Clock.deltaTime * damageFlashDir * ((1f - staminaPercent) * 2f);
            // The direction flips after the counter has already crossed a bound, so it can sit
            // just beyond 0.75 or just below 0 for one frame before it turns back.
            if (damageFlashCounter > 0.75f || damageFlashCounter < 0f)
            {
                damageFlashDir *= -1;
            } 
        }
        else
        {
            damageFlashCounter = 0f;
        }
        spriteDamageFlash.alpha = damageFlashCounter;
        // While the current environment effect is Cursed, the curse flash is enabled and its tween
        // is retuned every frame. This block only switches it on; `Init` switches it off.
        if (Game.EnviroM.CurEnviro != null && Game.EnviroM.CurEnviro.EnvEffect != null && Game.EnviroM.CurEnviro.EnvEffect.type == EnviroEffectType.Cursed)
        {
            spriteCurseFlash.gameObject.SetActive(value: true);
            // `curAmount` is read as a static value from `EnviroEffect` and divided by this
            // environment's `maxAmount` to get the curse ratio.
            float curseAmount = EnviroEffect.curAmount / Game.EnviroM.CurEnviro.EnvEffect.maxAmount;
            float maxAlpha = 0.6f;
            float durationScale = 0.65f;
            spriteCurseAlphaTween.from = 0f;
            // Peak alpha is 0.6 times the ratio, and duration is 1 minus 0.65 times the ratio. At
            // a ratio of 0.5 the flash goes to 0.3 alpha over 0.675 seconds; at 1 it goes to 0.6
            // over 0.35 seconds.
            spriteCurseAlphaTween.to = maxAlpha * curseAmount;
            spriteCurseAlphaTween.duration = 1f - durationScale * curseAmount;
        }
        if (effectTextTimer > 0f)
        {
            if (effectTextScaler > 0f)
            {
                effectTextScaler -= Game.Clock.deltaTime * 8f;
            }
            effectTextTimer -= Game.Clock.deltaTime * 2f;
            containerEffectText.alpha = effectTextTimer;
            containerEffectText.transform.localScale = new Vector3(1f + effectTextScaler, 1f + effectTextScaler, 1f + effectTextScaler);
        }
        // The counters start at 0, so each one decrements once on the first unpaused frame. It
        // then rests below zero until `ScreenSplat` rearms it.
        for (int i = 0; i < screenSplatCounter.Length; i++)
        {
            if (screenSplatCounter[i] >= 0f)
            {
                screenSplatCounter[i] -= Game.Clock.deltaTime;
                spriteScreenSplats[i].alpha = screenSplatCounter[i];
            }
        }
    }

    /// <summary>
    /// An index of -1 picks a random splat from 0 to 2, since the integer `Random.Range` excludes
    /// its upper bound. Any index outside 0 to 2 throws. A default (all-zero) color gives each
    /// channel a random value from 0.3 to 1 at full alpha. `amount` is both the starting alpha and
    /// the seconds until `Update` fades it out, so 1 fades over one second.
    /// </summary>
    public void ScreenSplat(int index = -1, float amount = 1f, Color color = default)
    {
        index = ((index != -1) ? index : UnityEngine.Random.Range(0, 3));
        Color splatColor = ((color != default) ? color : new Color(UnityEngine.Random.Range(0.3f, 1f), UnityEngine.Random.Range(0.3f, 1f), UnityEngine.Random.Range(0.3f, 1f)));
        spriteScreenSplats[index].color = splatColor;
        screenSplatCounter[index] = amount;
    }

    public void SetBossNear(bool turnOn)
    {
        containerBossNear.SetActive(turnOn);
    }

    /// <summary>
    /// True when either the boss-near banner or the boss health bar is active in the hierarchy.
    /// Both read false while the HUD itself is inactive.
    /// </summary>
    public bool BossIsNear()
    {
        if (!containerBossNear.activeInHierarchy)
        {
            return containerBossHP.activeInHierarchy;
        }
        return true;
    }

    /// <summary>
    /// The label text is replaced even when turning the banner off, so calling it without text
    /// clears the label.
    /// </summary>
    public void SetEventNear(bool turnOn, string text = "")
    {
        eventNearLabel.text = text;
        Utils.SetActive(containerEventNear, turnOn);
    }

    public void SetCurrencyIcon()
    {
    }

    /// <summary>
    /// Shows the panel and resets per-run state, then applies game-mode visibility. The mode switch
    /// runs after the generic gold and epic toggles and overrides them where its cases set them.
    /// </summary>
    public override void Init(Context ctx = null)
    {
        base.Init(null);
        // Reactivating the panel's own GameObject here undoes `Hide` and the `Start` call.
        EnableContainers(active: true, base.gameObject, containerItems, containerSpells, containerGold, containerSpecialItem, containerStamina, containerProgress, containerLevelName.gameObject, containerPause, containerEffectText.gameObject, containerDebugText, containerDamageFlash, containerCheat, containerScreenSplats, containerUsePet, containerCurseFlash);
        containerReviveBonus.SetActive(value: false);
        SetSpellsAndItems();
        spriteCurseFlash.gameObject.SetActive(value: false);
        UpdateEnemyHP();
        containerEffectText.alpha = 0f;
        containerSkills.SetActive(value: false);
        containerGuideBlock.SetActive(value: false);
        SetBossNear(turnOn: false);
        // The loop icon is refreshed first; the Challenge and DailyDungeon cases below then set
        // its visibility again.
        UpdateLoopIcon();
        SetCurrencyIcon();
        containerGold.SetActive(Game.ActiveGameMode.currency == GameProgress.CurrencyTypes.Gold);
        containerEpic.SetActive(Game.ActiveGameMode.currency == GameProgress.CurrencyTypes.Epic);
        spriteDamageFlash.alpha = 0f;
        spriteScreenFlash.alpha = 0f;
        for (int i = 0; i < screenSplatCounter.Length; i++)
        {
            spriteScreenSplats[i].alpha = 0f;
        }
        // Challenge shows only the score, with no progress, currency, distance or daily-dungeon
        // level. DailyDungeon adds the floor level label to the normal layout. The default case
        // leaves the epic container as the earlier toggle set it.
        switch (Game.ActiveGameMode.gameType)
        {
            case E.GameModes.Challenge:
                containerScore.SetActive(value: true);
                containerProgress.SetActive(value: false);
                containerGold.SetActive(value: false);
                containerEpic.SetActive(value: false);
                containerDistance.SetActive(value: false);
                spriteLoopIcon.gameObject.SetActive(value: false);
                containerDailyDLevel.SetActive(value: false);
                containerDailyDHub.SetActive(value: false);
                break;
            case E.GameModes.DailyDungeon:
                containerScore.SetActive(value: false);
                containerProgress.SetActive(value: true);
                containerGold.SetActive(Game.ActiveGameMode.currency == GameProgress.CurrencyTypes.Gold);
                containerEpic.SetActive(Game.ActiveGameMode.currency == GameProgress.CurrencyTypes.Epic);
                containerDistance.SetActive(value: true);
                spriteLoopIcon.gameObject.SetActive(value: true);
                containerDailyDLevel.SetActive(value: true);
                containerDailyDHub.SetActive(value: false);
                break;
            default:
                containerDailyDLevel.SetActive(value: false);
                containerScore.SetActive(value: false);
                containerProgress.SetActive(value: true);
                containerGold.SetActive(Game.ActiveGameMode.currency == GameProgress.CurrencyTypes.Gold);
                containerDistance.SetActive(value: true);
                spriteLoopIcon.gameObject.SetActive(value: true);
                containerDailyDHub.SetActive(value: false);
                break;
        }
        containerAreaComplete.SetActive(value: false);
        // The debug label's visibility follows the player's `ShowDebugInfo` setting.
        SetDebugText(Game.PlayerM.GetSettingsValue(E.MoreOptions.ShowDebugInfo));
    }

    /// <summary>
    /// Deactivates every direct child whose name differs from `exception`. The panel itself and
    /// deeper descendants are not visited.
    /// </summary>
    public void TurnOffAllExcept(string exception)
    {
        foreach (Transform child in base.transform)
        {
            if (child.name != exception)
            {
                child.gameObject.SetActive(value: false);
            }
        }
    }

    /// <summary>
    /// Sets the same active state on each container passed. A null entry throws.
    /// </summary>
    public void EnableContainers(bool active, params GameObject[] containers)
    {
        for (int i = 0; i < containers.Length; i++)
        {
            containers[i].SetActive(active);
        }
    }

    /// <summary>
    /// Deactivating the GameObject also stops any coroutines this component is running.
    /// </summary>
    public override void Hide()
    {
        base.gameObject.SetActive(value: false);
    }

    /// <summary>
    /// Writes the label as, for example, `lv. 7` for level 7.
    /// </summary>
    public void SetDailyDungeonLev(int lev)
    {
        labelDailyDLev.text = "lv. " + lev;
    }

    /// <summary>
    /// First turns off progress, boss health, the floor level and the frozen and dehydrate
    /// overlays. At a boss only the boss bar comes back; otherwise the item, spell, stamina and
    /// special-item controls are hidden too.
    /// </summary>
    public void ShowDailyDungeonHud(bool atBoss)
    {
        EnableContainers(active: false, containerProgress, containerBossHP, containerDailyDLevel, containerFrozen, containerDehydrate);
        if (atBoss)
        {
            containerBossHP.SetActive(value: true);
        }
        else
        {
            EnableContainers(active: false, containerItems, containerSpells, containerStamina, containerSpecialItem);
        }
    }

    /// <summary>
    /// Hiding swaps the combat controls and status overlays for the hub container and all its
    /// buttons, and hides the dungeon modifier button if one exists. Showing restores the combat
    /// controls but leaves the frozen and dehydrate overlays off, then lets the daily dungeon
    /// decide on the modifier button.
    /// </summary>
    public void HideStuffForHub(bool hide)
    {
        if (hide)
        {
            EnableContainers(active: false, containerStamina, containerItems, containerSpells, containerUsePet, containerSpecialItem, containerFrozen, containerDehydrate);
            containerDailyDHub.SetActive(value: true);
            foreach (DailyDungeonHubButtons hubButton in dailyDungeonHubButtons)
            {
                hubButton.gameObject.SetActive(value: true);
            }
            if (ButtonDungeonMod.Instance)
            {
                ButtonDungeonMod.Instance.Hide();
            }
        }
        else
        {
            EnableContainers(active: true, containerStamina, containerUsePet, containerItems, containerSpells, containerSpecialItem);
            containerDailyDHub.SetActive(value: false);
            Game.DailyDungeon.CheckModButton();
        }
    }

    /// <summary>
    /// With zero loops the icon is hidden. One to four loops use sprites `loop1` to `loop4` with no
    /// count. Beyond four the `loop4` sprite stays and the label shows the extra loops, so six
    /// loops shows `loop4` with "2".
    /// </summary>
    public void UpdateLoopIcon()
    {
        spriteLoopIcon.gameObject.SetActive(Game.LevelM.completionLoops > 0);
        spriteLoopIcon.spriteName = "loop" + Mathf.Clamp(Game.LevelM.completionLoops, 1, 4);
        int extraLoops = Game.LevelM.completionLoops - 4;
        UILabel loopCountLabel = spriteLoopIcon.transform.Find("labelLoopCount").GetComponent<UILabel>();
        loopCountLabel.text = ((extraLoops > 0) ? extraLoops.ToString() : string.Empty);
    }

    /// <summary>
    /// Stacks the item and spell buttons upward from the first button's current y. Each button is
    /// placed at the running y, which advances by 240 only when its slot holds a defined item or
    /// spell, so an empty slot shares its spot with the next button. Slots [item, empty, item]
    /// starting at y0 land at y0, y0+240 and y0+240.
    /// </summary>
    public void SetSpellsAndItems()
    {
        float y = buttonUseItems[0].gameObject.transform.localPosition.y;
        for (int i = 0; i < buttonUseItems.Length; i++)
        {
            UseItemDef itemById = Game.UseItemM.GetItemById(Game.PlayerM.CurPlayer.curUseItems[i]);
            buttonUseItems[i].Init();
            buttonUseItems[i].gameObject.transform.localPosition = new Vector3(buttonUseItems[i].transform.localPosition.x, y);
            if (itemById != null)
            {
                y += 240f;
            }
        }
        buttonSpecialItem.InitSpecial();
        y = buttonUseSpells[0].gameObject.transform.localPosition.y;
        for (int j = 0; j < buttonUseSpells.Length; j++)
        {
            SpellDef spellById = Game.SpellM.GetSpellById(Game.PlayerM.CurPlayer.curSpells[j]);
            buttonUseSpells[j].Init();
            buttonUseSpells[j].gameObject.transform.localPosition = new Vector3(buttonUseSpells[j].transform.localPosition.x, y);
            if (spellById != null)
            {
                y += 240f;
            }
        }
        // The magic bar sits 80 below the final spell y. Two equipped spells from s0 leave y at
        // s0+480, so the bar goes to s0+400. It is shown only if any spell is equipped.
        containerMagic.transform.localPosition = new Vector3(10f, y - 80f);
        containerMagic.gameObject.SetActive(Game.SpellM.GetEquippedSpellCount() > 0);
        buttonUsePet.Init();
        CheckUseArrows();
        // Mode rules override the layout: `NoUseSpells` hides the magic bar and every spell
        // button, and `NoUseItems` hides every item button and the special item.
        if (Game.GetRule(ModeRules.NoUseSpells))
        {
            for (int k = 0; k < buttonUseSpells.Length; k++)
            {
                containerMagic.gameObject.SetActive(!Game.GetRule(ModeRules.NoUseSpells));
                buttonUseSpells[k].gameObject.SetActive(!Game.GetRule(ModeRules.NoUseSpells));
            }
        }
        if (Game.GetRule(ModeRules.NoUseItems))
        {
            for (int l = 0; l < buttonUseItems.Length; l++)
            {
                buttonUseItems[l].gameObject.SetActive(!Game.GetRule(ModeRules.NoUseItems));
            }
            buttonSpecialItem.gameObject.SetActive(!Game.GetRule(ModeRules.NoUseItems));
        }
    }

    /// <summary>
    /// Hides the enemy details container if it is showing. The enemy and life arguments are not
    /// read.
    /// </summary>
    public void UpdateEnemyHP(BattleObjectDef enemy = null, float curLife = -1f)
    {
        if (containerEnemyDetails.activeSelf)
        {
            containerEnemyDetails.SetActive(value: false);
        }
    }

    /// <summary>
    /// Refreshes distance, score, stamina, currency, magic and level progress in one call, then
    /// re-checks the hint arrows.
    /// </summary>
    public void UpdateAll()
    {
        UpdateDistance();
        UpdateScore();
        UpdateStamina();
        UpdateGold();
        UpdateMagic();
        UpdateProgress();
        CheckUseArrows();
    }

    public void UpdateDistance()
    {
        labelDistance.text = Game.PlayerM.GetDistance().ToString();
    }

    public void UpdateScore()
    {
        labelScore.text = Game.PlayerM.GetScore().ToString();
    }

    /// <summary>
    /// The label shows stamina rounded up after clamping at zero, so 12.3 shows "13" and -4 shows
    /// "0". The fill divides stamina by `MaxHP`, counting transient modifiers but not equipment.
    /// </summary>
    public void UpdateStamina()
    {
        float stamina = Game.PlayerM.GetStamina();
        float clampedStamina = Mathf.Max(0f, stamina);
        labelHP.text = Mathf.Ceil(clampedStamina).ToString();
        spriteStamina.fillAmount = Game.PlayerM.GetStamina() / Game.PlayerM.GetAttribValue(E.Attribs.MaxHP, includeTransient: true, includeEquipment: false);
        spriteStaminaFlash.fillAmount = Game.PlayerM.GetStamina() / Game.PlayerM.GetAttribValue(E.Attribs.MaxHP, includeTransient: true, includeEquipment: false);
        // The small heart appears at 20% fill or less and hides above it. The `activeSelf` checks
        // mean `SetActive` is only called when the state changes.
        if (spriteStamina.fillAmount > 0.2f && spriteHeart.gameObject.activeSelf)
        {
            spriteHeart.gameObject.SetActive(value: false);
        }
        if (spriteStamina.fillAmount <= 0.2f && !spriteHeart.gameObject.activeSelf)
        {
            spriteHeart.gameObject.SetActive(value: true);
        }
    }

    public void UpdateCombo()
    {
    }

    /// <summary>
    /// Only the labels for the active currency are written; the other label keeps whatever text it
    /// last had.
    /// </summary>
    public void UpdateGold()
    {
        string goldText = string.Empty;
        string epicText = string.Empty;
        switch (Game.ActiveGameMode.currency)
        {
            case GameProgress.CurrencyTypes.Epic:
                epicText = Game.PlayerM.currencyEpicCoins.ToString();
                labelEpic.text = epicText;
                break;
            case GameProgress.CurrencyTypes.Gold:
                goldText = Game.PlayerM.gold.ToString();
                labelGold.text = goldText;
                break;
            case GameProgress.CurrencyTypes.Both:
                goldText = Game.PlayerM.gold.ToString();
                labelGold.text = goldText;
                epicText = Game.PlayerM.currencyEpicCoins.ToString();
                labelEpic.text = epicText;
                break;
        }
    }

    /// <summary>
    /// Uses the override text if given, otherwise the lowercased level name, and re-lays the buff
    /// icons. A master world-map battle appends a dark-purple NGUI color tag with "Master" and a
    /// Roman numeral of the node status, capped at 5.
    /// </summary>
    public void ShowLevel(string overrideText = "")
    {
        labelLevelName.text = overrideText != string.Empty ? overrideText : Game.LevelM.curLevelDef.name.ToLower();
        InitBuffIcons();
        if (Game.ActiveGameMode.gameType == E.GameModes.WorldMapBattle && Game.ActiveGameMode.isMaster)
        {
            labelLevelName.text += "[" + Utils.ColorToHex(GameDetails.GetColor(E.Colors.DarkPurple)) + "]\nMaster " + Utils.ConvertIntToRomanNumeral(Mathf.Min(Game.ActiveMapNode.GetStatus(), 5)) + "[-]";
        }
        int completionLoops = Game.LevelM.completionLoops;
        // In Challenge with loops, this returns before the fade timer is set and before the
        // daily-dungeon check, leaving the name's alpha where it was. Other modes append the loop
        // number plus one, so two loops adds " III".
        if (completionLoops > 0)
        {
            if (Game.ActiveGameMode.gameType == E.GameModes.Challenge)
            {
                return;
            }
            labelLevelName.text = labelLevelName.text + " " + Utils.ConvertIntToRomanNumeral(completionLoops + 1);
        }
        levelLblTimer = 4f;
        if (Game.DailyDungeon != null && Game.ActiveGameMode.gameType == E.GameModes.DailyDungeon)
        {
            Game.DailyDungeon.CheckModButton();
        }
    }

    /// <summary>
    /// Shows the banner with a scale pop. Daily dungeons say "FLOOR COMPLETE!" and hide the gold
    /// bonus; every other mode, including a null mode, says "AREA COMPLETE!" and shows it.
    /// </summary>
    public void ShowAreaComplete()
    {
        containerAreaComplete.SetActive(value: true);
        containerAreaComplete.GetComponentInChildren<UIObject>().SetScaleEffect(0.15f, 0.25f);
        GameModeDef activeGameMode = Game.ActiveGameMode;
        if (activeGameMode != null && activeGameMode.gameType == E.GameModes.DailyDungeon)
        {
            labelAreaComplete.text = "FLOOR COMPLETE!";
            labelGoldBonus.SetActive(value: false);
        }
        else
        {
            labelAreaComplete.text = "AREA COMPLETE!";
            labelGoldBonus.SetActive(value: true);
        }
    }

    /// <summary>
    /// Mirrors the stamina pattern: the fill is magic over `MaxMana`, counting transient modifiers
    /// but not equipment. It then refreshes spell cooldowns and hint arrows.
    /// </summary>
    public void UpdateMagic()
    {
        labelMagic.text = Game.PlayerM.GetMagic().ToString();
        spriteMagicFill.fillAmount = Game.PlayerM.GetMagic() / Game.PlayerM.GetAttribValue(E.Attribs.MaxMana, includeTransient: true, includeEquipment: false);
        spriteMagicFillFlash.fillAmount = Game.PlayerM.GetMagic() / Game.PlayerM.GetAttribValue(E.Attribs.MaxMana, includeTransient: true, includeEquipment: false);
        UpdateSpells();
    }

    /// <summary>
    /// Only active spell buttons get a cooldown refresh, so buttons hidden by mode rules are
    /// skipped.
    /// </summary>
    public void UpdateSpells()
    {
        for (int i = 0; i < buttonUseSpells.Length; i++)
        {
            if (buttonUseSpells[i].gameObject.activeSelf)
            {
                buttonUseSpells[i].UpdateCooldown();
            }
        }
        CheckUseArrows();
    }

    /// <summary>
    /// Moves the marker across a 454-unit track from -227 to 227 by level progress, so 0.5 puts it
    /// at 0. A NaN result puts it at the center. Nothing moves while the player is dead.
    /// </summary>
    public void UpdateProgress()
    {
        if (Game.PlayerM.isAlive)
        {
            float iconX = -227f + 454f * Game.LevelM.GetLevelProgress();
            if (float.IsNaN(iconX))
            {
                iconX = 0f;
            }
            spriteDistanceIcon.transform.localPosition = new Vector3(iconX, spriteDistanceIcon.transform.localPosition.y, spriteDistanceIcon.transform.localPosition.z);
            spriteDistanceFill.fillAmount = Game.LevelM.GetLevelProgress();
        }
    }

    /// <summary>
    /// The fills are set unconditionally. The bounce, flash and sprite swap coroutines only start
    /// while the panel is active, since a coroutine cannot start on an inactive object.
    /// </summary>
    public void UpdateBossHP(float percent)
    {
        spriteBossHP.fillAmount = percent;
        spriteBossHPFlash.fillAmount = percent;
        if (base.gameObject.activeSelf)
        {
            StartCoroutine(DQUtils.ScaleBounce(spriteBossIcon.transform, 0.2f, 0.07f, 0.07f));
        }
        if (base.gameObject.activeSelf)
        {
            StartCoroutine(DQUtils.FlashWidgetAlpha(spriteBossHPFlash, 0.1f));
        }
        // On a nonzero hit the icon swaps for 0.15 seconds to `bossIcon` plus `_hit1` up to
        // `_hitN`, where N is `bossIconHits`; the upper bound is exclusive, hence +1. At zero
        // there is no swap, so the `_dead` sprite from `SetBossDeathIcon` is not replaced.
        if (percent > 0f)
        {
            string hitSprite = Game.LevelM.curLevelDef.bossIcon + "_hit" + UnityEngine.Random.Range(1, Game.LevelM.curLevelDef.bossIconHits + 1);
            if (base.gameObject.activeSelf)
            {
                StartCoroutine(DQUtils.SwapSprite(spriteBossIcon, Game.LevelM.curLevelDef.bossIcon, hitSprite, 0.15f));
            }
        }
    }

    public void SetBossDeathIcon()
    {
        spriteBossIcon.spriteName = Game.LevelM.curLevelDef.bossIcon + "_dead";
    }

    /// <summary>
    /// Shows, for example, "Wave - 3 (120m)", using the wave id and the remaining metres. Nothing
    /// is written when there is no current wave.
    /// </summary>
    public void UpdateWave()
    {
        if (Game.LevelM.curWaveDef != null)
        {
            labelWave.text = "Wave - " + Game.LevelM.curWaveDef.id + " (" + Game.LevelM.GetWaveRemaining().ToString() + "m)";
        }
    }

    /// <summary>
    /// The item arrow shows only when the first item slot is filled (not -1), no item has ever been
    /// used, and that item's quantity is above zero. The spell and pet arrows show until the first
    /// spell or pet action is used.
    /// </summary>
    public void CheckUseArrows()
    {
        spriteUseArrows[0].gameObject.SetActive(Game.PlayerM.CurPlayer.curUseItems[0] != -1 && Game.PlayerM.CurPlayer.statsOverall[(int)E.StatsOverall.ItemsUsed] == 0f && Game.UseItemM.GetItemQuantity(Game.PlayerM.CurPlayer.curUseItems[0]) > 0);
        spriteUseArrows[1].gameObject.SetActive(Game.PlayerM.CurPlayer.statsOverall[(int)E.StatsOverall.SpellsUsed] == 0f);
        spriteUseArrows[2].gameObject.SetActive(Game.PlayerM.CurPlayer.statsOverall[(int)E.StatsOverall.PetActionsUsed] == 0f);
    }

    /// <summary>
    /// Restarts the fade and scale timers that `Update` drains. The text is lowercased, and a
    /// default color becomes white.
    /// </summary>
    public void ShowEffectText(string text, Color color = default(Color))
    {
        containerEffectText.alpha = 1f;
        effectTextTimer = 1.25f;
        effectTextScaler = 0.5f;
        labelEffectText.text = text.ToLower();
        if (color == default(Color))
        {
            color = Color.white;
        }
        labelEffectText.color = color;
    }

    /// <summary>
    /// Gaining health grows the big heart by 0.25; losing it shrinks the heart by 0.25 and also
    /// flashes the heart and the stamina bar. Nothing happens while the panel is inactive.
    /// </summary>
    public void PopHeart(bool gainedHealth = false)
    {
        if (base.gameObject.activeSelf)
        {
            float scale = gainedHealth ? 0.25f : -0.25f;
            staminaUIObject.SetScaleEffect(0.1f, scale, spriteHeartBig.transform);
            if (scale < 0f)
            {
                staminaUIObject.SetFadeEffect(0.1f, 0.85f, spriteHeartBigFlash);
                StartCoroutine(DQUtils.FlashWidgetAlpha(spriteStaminaFlash, 0.1f));
            }
        }
    }

    public void PopGold(float scale = 0.25f)
    {
        goldUIObject.SetScaleEffect(0.1f, scale);
    }

    public void PopEpic(float scale = 0.25f)
    {
        epicUIObject.SetScaleEffect(0.1f, scale);
    }

    /// <summary>
    /// A negative scale marks a mana loss and adds the icon fade and a quick flash on the fill bar.
    /// </summary>
    public void PopMana(float scale = 0.25f)
    {
        magicUIObject.SetScaleEffect(0.1f, scale, spriteManaIcon.transform);
        if (scale < 0f)
        {
            magicUIObject.SetFadeEffect(0.1f, 0.85f, spriteManaIconFlash);
            StartCoroutine(DQUtils.FlashWidgetAlpha(spriteMagicFillFlash, 0.04f));
        }
    }

    /// <summary>
    /// Runs only when the player's ScreenFlash option is on. `speed` is passed through to the alpha
    /// flash helper.
    /// </summary>
    public void ScreenFlash(float speed)
    {
        if (Game.PlayerM.CurPlayer.optionToggles[(int)E.MoreOptions.ScreenFlash])
        {
            StartCoroutine(DQUtils.FlashWidgetAlpha(spriteScreenFlash, speed));
        }
    }

    public void SetGuideBlock(bool turnOn)
    {
        containerGuideBlock.SetActive(turnOn);
    }

    /// <summary>
    /// Toggling also resets the label to the bold header text.
    /// </summary>
    public void SetDebugText(bool isOn)
    {
        labelDebugText.gameObject.SetActive(isOn);
        UpdateDebugText("[b]DEBUG INFO:[/b]");
    }

    public void UpdateDebugText(string text)
    {
        labelDebugText.text = text;
    }

    /// <summary>
    /// The skill container shows whenever skill points remain. The arrow shows only at player level
    /// 5 or below. The analytics event is sent on every call, whether or not points exist.
    /// </summary>
    public void EvaluateSkillButton()
    {
        containerSkills.SetActive(Game.PlayerM.CurPlayer.skillPoints > 0);
        spriteSkillArrow.gameObject.SetActive(Game.PlayerM.CurPlayer.skillPoints > 0 && Game.PlayerM.CurPlayer.level <= 5);
        Dictionary<string, object> customEventData = new Dictionary<string, object>
        {
            {
                "Skill menu opened in game?",
                true
            }
        };
        Analytics.CustomEvent("Gameplay - Skill Button", customEventData);
    }

    /// <summary>
    /// The level-flag sprite is placed at x 280 (y 0.1); any other end icon goes at x 243.
    /// </summary>
    public void SetEndLevelIcon(string spriteName)
    {
        UISprite endIcon = containerProgress.transform.Find("spriteEndL").GetComponent<UISprite>();
        endIcon.spriteName = spriteName;
        if (spriteName == "icon_levelFlag")
        {
            endIcon.transform.localPosition = new Vector3(280f, 0.1f, 0f);
        }
        else
        {
            endIcon.transform.localPosition = new Vector3(243f, 0f, 0f);
        }
    }

    /// <summary>
    /// Hides all pooled icons, then places one per active buff in centered rows of four: 163 units
    /// apart, with rows 203 units apart going down. Each icon's sprite is set here, and the reveal
    /// runs in `SendBuffsInCR`.
    /// </summary>
    public void InitBuffIcons()
    {
        List<TimedBuffTypes> activeTypes = TimedBuffManager.GetActiveTypes();
        for (int i = 0; i < cmpBuffs.Length; i++)
        {
            cmpBuffs[i].obj.SetActive(value: false);
        }
        if (activeTypes.Count == 0)
        {
            return;
        }
        float iconSpacing = 163f;
        float halfSpacing = iconSpacing / 2f;
        int perRow = 4;
        // Example with five buffs: two rows, widths 652 and 163. Row 0 starts at -407.5, giving x
        // of -244.5, -81.5, 81.5 and 244.5. Row 1 starts at -163, putting its one icon at x 0 and
        // y -203.
        int rowCount = (activeTypes.Count - 1) / perRow + 1;
        float[] rowWidths = new float[rowCount];
        int[] rowCounts = new int[rowCount];
        int row = -1;
        for (int j = 0; j < activeTypes.Count; j++)
        {
            if (j % perRow == 0)
            {
                row++;
            }
            rowWidths[row] += iconSpacing;
            rowCounts[row]++;
        }
        row = -1;
        float x = 0f;
        float rowStart = 0f;
        float y = 0f;
        int col = 0;
        for (int k = 0; k < activeTypes.Count; k++)
        {
            if (k % perRow == 0)
            {
                col = 0;
                row++;
                rowStart = -rowWidths[row] / 2f - halfSpacing;
                if (k > 0)
                {
                    y -= iconSpacing + 40f;
                }
            }
            col++;
            x = rowStart + col * iconSpacing;
            cmpBuffs[k].sprite.spriteName = TimedBuffManager.GetDefString(activeTypes[k], TimedBuff.DefValues.icon);
            cmpBuffs[k].t.localPosition = new Vector3(x, y);
        }
        StartCoroutine(SendBuffsInCR(activeTypes));
    }

    /// <summary>
    /// Waits half a second, then reveals the icons in order. Each one shrinks from 1.7 to full size
    /// over 0.15 seconds before its hit sound plays and its flame appears; a final sound follows.
    /// The wait uses Unity time rather than `Game.Clock`, and hiding the panel stops the sequence
    /// partway.
    /// </summary>
    private IEnumerator SendBuffsInCR(List<TimedBuffTypes> curBuffs)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < curBuffs.Count; i++)
        {
            cmpBuffs[i].obj.SetActive(value: true);
            cmpBuffs[i].flame.gameObject.SetActive(value: false);
            yield return Utils.Scale(cmpBuffs[i].t, new Vector3(1.7f, 1.7f), Vector3.one, 0.15f, Game.curves.transIn);
            Game.SoundM.Play2DSound(E.SoundList.PlayerBluntHit);
            cmpBuffs[i].flame.gameObject.SetActive(value: true);
        }
        Game.SoundM.Play2DSound(E.SoundList.UINewBest);
        yield return null;
    }

    /// <summary>
    /// Challenge hides both bars. DailyDungeon switches between them directly, refilling the boss
    /// bar. Other modes slide the bars in and out, and the `activeSelf` guards keep a slide from
    /// starting again when the right bar is already shown.
    /// </summary>
    public void EvaluateBossHPToggle(bool isBoss)
    {
        if (Game.ActiveGameMode.gameType == E.GameModes.Challenge)
        {
            containerProgress.gameObject.SetActive(value: false);
            containerBossHP.gameObject.SetActive(value: false);
            return;
        }
        if (Game.ActiveGameMode.gameType == E.GameModes.DailyDungeon)
        {
            if (isBoss)
            {
                containerProgress.gameObject.SetActive(value: false);
                containerBossHP.gameObject.SetActive(value: true);
                UpdateBossHP(1f);
            }
            else
            {
                containerProgress.gameObject.SetActive(value: true);
                containerBossHP.gameObject.SetActive(value: false);
            }
            return;
        }
        if (isBoss && containerProgress.activeSelf)
        {
            // The boss icon sprite is only replaced when the level defines one; otherwise the
            // previous sprite stays.
            if (Game.LevelM.curLevelDef.bossIcon != string.Empty)
            {
                spriteBossIcon.spriteName = Game.LevelM.curLevelDef.bossIcon;
            }
            UpdateBossHP(1f);
            // Each slide takes a start offset, a change, a duration and a hide flag. The progress
            // bar goes from -150 toward 125 and is hidden at the end, while the boss bar goes from
            // 150 toward -175 and stays shown.
            StartCoroutine(SlideComponent(new object[] { containerProgress.GetComponent<UIWidget>(), -150f, 275f, 0.25f, true }));
            StartCoroutine(SlideComponent(new object[] { containerBossHP.GetComponent<UIWidget>(), 150f, -325f, 0.25f, false }));
        }
        if (!isBoss && containerBossHP.activeSelf)
        {
            StartCoroutine(SlideComponent(new object[] { containerProgress.GetComponent<UIWidget>(), 150f, -275f, 0.25f, false }));
            StartCoroutine(SlideComponent(new object[] { containerBossHP.GetComponent<UIWidget>(), -150f, 325f, 0.25f, true }));
        }
    }

    /// <summary>
    /// Applies or clears goop on the item, spell and special-item buttons. Item slots holding id 16
    /// and spell slots holding id 2 are left unchanged.
    /// </summary>
    public void SetGooedEffect(bool isGooed)
    {
        for (int i = 0; i < buttonUseItems.Length; i++)
        {
            if (Game.PlayerM.CurPlayer.curUseItems[i] != 16)
            {
                buttonUseItems[i].SetMudGoop(isGooed);
            }
            buttonSpecialItem.SetMudGoop(isGooed);
            if (Game.PlayerM.CurPlayer.curSpells[i] != 2)
            {
                buttonUseSpells[i].SetMudGoop(isGooed);
            }
        }
    }

    /// <summary>
    /// Shows the bonus with the given sprite and starts the countdown, keeping the full time for
    /// the fraction in `UpdateReviveBonus`.
    /// </summary>
    public void SetReviveBonus(string sprite, float time)
    {
        containerReviveBonus.SetActive(value: true);
        reviveBonusSprite.spriteName = sprite;
        reviveBonusTimeLeft = time;
        reviveMaxBonusTime = time;
    }

    /// <summary>
    /// The pulse runs from 0.2 to full alpha over 0.65 times the fraction of time left, so it
    /// quickens as the bonus runs out: at half time each pulse lasts 0.325 seconds. The container
    /// hides once no time remains.
    /// </summary>
    public void UpdateReviveBonus()
    {
        if (!Game.Clock.isPaused)
        {
            reviveBonusTimeLeft -= Game.Clock.deltaTime;
            float timeFraction = Mathf.Clamp01(reviveBonusTimeLeft / reviveMaxBonusTime);
            float maxAlpha = 1f;
            float durationScale = 0.65f;
            reviveTweenAlpha.from = 0.2f;
            reviveTweenAlpha.to = maxAlpha;
            reviveTweenAlpha.duration = durationScale * timeFraction;
            if (reviveBonusTimeLeft <= 0f)
            {
                containerReviveBonus.SetActive(value: false);
            }
        }
    }

    /// <summary>
    /// Freezes or unfreezes every item, spell, special-item and pet button, and shows the tap-dash
    /// prompt only while frozen.
    /// </summary>
    public void SetFrozenEffect(bool isFrozen)
    {
        for (int i = 0; i < buttonUseItems.Length; i++)
        {
            buttonUseItems[i].SetFrozen(isFrozen);
            buttonUseSpells[i].SetFrozen(isFrozen);
        }
        buttonSpecialItem.SetFrozen(isFrozen);
        buttonUsePet.SetFrozen(isFrozen);
        tapDashContainer.gameObject.SetActive(isFrozen);
    }
    /// <summary>
    /// Parameters arrive boxed in an object array, so each entry must be exactly a `UIWidget`,
    /// float, float, float and bool; an int literal would fail the unboxing cast. The widget is
    /// activated first so a hidden bar can slide in.
    /// </summary>
    private IEnumerator SlideComponent(object[] parms)
    {
        UIWidget widge = (UIWidget)parms[0];
        float posS = (float)parms[1];
        float posE = (float)parms[2];
        float time = (float)parms[3];
        bool hide = (bool)parms[4];
        widge.gameObject.SetActive(value: true);
        float i = 0f;
        while (i < 1f)
        {
            // The bottom anchor moves from `posS` by `posE` times progress, truncated to int.
            // Progress can pass 1 on the last frame, so the end offset may overshoot slightly.
            i += Game.Clock.deltaTime / time;
            widge.bottomAnchor.absolute = (int)(posS + posE * i);
            yield return null;
        }
        if (hide)
        {
            widge.gameObject.SetActive(value: false);
        }
    }
}
