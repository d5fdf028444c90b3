/*
 * Shows a clickable bonus offer that flies along a random curve to its home spot and pays out gold
 * when clicked. SetContent places the offer, activates it through SetStatus, builds the waypoints
 * and starts MoveToHomeCR; clicks are ignored until that coroutine clears inTransition. The click
 * handler set in Awake clears the static canClick and schedules one delayed coin flight per shown
 * coin. The last scheduled step calls onClick, hides the offer and sets canClick again.
 * ActiveOffer, onClick, canClick and the payout amounts are static, so all instances share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CmpShoutoutOffer : MonoBehaviour {
    [NonSerialized]
    public BoxCollider Button_BoxCollider;
    [NonSerialized]
    public ButtonNGUI Button_ButtonNGUI;
    [NonSerialized]
    public CmpShoutoutOffer CmpShoutoutOffer_CmpShoutoutOffer;
    [NonSerialized]
    public Transform CmpShoutoutOffer_Transform;
    [NonSerialized]
    public Transform Button_Transform;
    [NonSerialized]
    public TweenScale Button_TweenScale;
    [NonSerialized]
    public UISprite Button_UISprite;

    /// <summary>
    /// This is the curve's control point, offset from the start position and moved by a random
    /// amount up to flyCPOffset on each axis.
    /// </summary>
    public Vector2 flyCP;
    public float flyCPOffset;

    public float speed = 10f;
    public static bool ActiveOffer;
    public static Action onClick;

    /// <summary>
    /// MoveToHomeCR removes points from this list as it travels. The original list keeps the full
    /// path for OnDrawGizmos.
    /// </summary>
    [NonSerialized]
    public List<Vector2> pointsToGoTo;
    [NonSerialized]
    public List<Vector2> originalPointsToGoTo;

    [NonSerialized]
    public BonusBoxDef bonusBoxDef;

    bool inTransition = false;

    public float baseGoldFlyDelay = 0.04f;
    public float baseGoldFlyTime;
    public float flyToYOffset;
    public float flyToXOffset;

    public AnimationCurve baseGoldFlyCurve;

    public int maxAmountToShow = 30;

    /// <summary>
    /// The coin callbacks read amountToAddPerShowingOne when each coin lands, not when it is
    /// scheduled.
    /// </summary>
    static int amountToShow;
    static int amountToAddPerShowingOne;
    static int finalAmountToGive;
    static int diff;

    public static bool canClick = false;
    void Awake() {
        Dictionary<string, Component> dic;
        InstaFinderUtils.Dic(gameObject, out dic);
        InstaFinderUtils.Set(ref Button_BoxCollider, "Button_BoxCollider", dic);
        InstaFinderUtils.Set(ref Button_ButtonNGUI, "Button_ButtonNGUI", dic);
        InstaFinderUtils.Set(ref CmpShoutoutOffer_CmpShoutoutOffer, "CmpShoutoutOffer_CmpShoutoutOffer", dic);
        InstaFinderUtils.Set(ref CmpShoutoutOffer_Transform, "CmpShoutoutOffer_Transform", dic);
        InstaFinderUtils.Set(ref Button_Transform, "Button_Transform", dic);
        InstaFinderUtils.Set(ref Button_TweenScale, "Button_TweenScale", dic);
        InstaFinderUtils.Set(ref Button_UISprite, "Button_UISprite", dic);
        // canClick is static, so each new instance's Awake makes clicking possible again for every
        // instance.
        canClick = true;
        Button_ButtonNGUI.ClickCallback = () => {
            // A click is ignored while the offer is still flying in, when no callback is set (for
            // example after SetStatus(false)), or while a payout is running.
            if(!inTransition && onClick != null  && canClick) {
                if(bonusBoxDef != null) {
                    canClick = false;
                    var bounds = Button_UISprite.GetWorldBounds();
                    var goldBounds = Game.UI.hud.labelGold.GetWorldBounds();

                    // Gold is paid out as flying coins plus a remainder. Example: a Mini box
                    // with baseGold 100 gets min(100, 30) = 30 coins, halved to 15. Each coin adds
                    // 100 / 15 = 6, the coins total 90, and the remaining 10 is given at once.
                    amountToShow = Mathf.Min(bonusBoxDef.baseGold, maxAmountToShow);
                    if(bonusBoxDef.type == BonusBoxType.Mini) {
                       
                        amountToShow = amountToShow / 2;
                    }else {
                        // Boxes that are not Mini keep the full coin count and also get fireworks
                        // and a camera shake.
                        Game.FireWorkShow();
                        Game.cameraFollow.CameraShake(3f, 3f);
                    }
                    // There is always at least one coin, so the division below never divides by
                    // zero, for example for a Mini box with baseGold 1.
                    amountToShow = Mathf.Max(1, amountToShow);
                    amountToAddPerShowingOne = bonusBoxDef.baseGold / amountToShow;
                    finalAmountToGive = amountToAddPerShowingOne * amountToShow;
                    diff = Mathf.Max(0, bonusBoxDef.baseGold - finalAmountToGive);
                    Game.PlayerM.ModifyGold(diff);
                    // The metric name is the metric type followed by "_" and the box type. It
                    // reports the full baseGold, not the coin split.
                    ServerManager.ReportMetricV2(E.MetricType.BoxBaseGoldGiven + "_" + bonusBoxDef.type, bonusBoxDef.baseGold);
                    // SetContent disables any iTween on this object. The click turns it back on
                    // before the shakes scheduled below.
                    var tween = gameObject.GetComponent<iTween>();
                    if(tween != null) {
                        tween.enabled = true;
                    }
                    for(var z = 0; z < amountToShow; z++) {
                        // Only the last step closes the offer. For example, with 15 coins that is
                        // z = 14, which runs after 14 × 0.04 = 0.56 seconds.
                        var canCloseNow = (z + 1 >= amountToShow);
                        Game.DelayedFunction(baseGoldFlyDelay * z, () => {
                            CmpUIBit.FlyToSpot(bounds.RandomPointWithinBounds().AddXY(flyToXOffset, flyToYOffset * 3), goldBounds.RandomPointWithinBounds().AddXY(flyToXOffset, flyToYOffset),
                            () => {
                                Game.PlayerM.ModifyGold(amountToAddPerShowingOne);
                                Game.PlayerM.UpdateCurrencies();
                            }, baseGoldFlyTime, baseGoldFlyCurve);
                            // If the offer was already switched off, the last step neither calls
                            // onClick nor resets canClick here. onClick is the static callback as
                            // it stands when this step runs.
                            if(canCloseNow && ActiveOffer) {
                                onClick();
                                SetStatus(false, null);
                                canClick = true;
                            } else {
                                iTween.ShakePosition(CmpShoutoutOffer_Transform.gameObject, new Vector3(0.01f, 0.01f), 0.2f);
                            }
                        });
                    }
                }
            }
        };
    }

    /// <summary>
    /// The callback and flag change together with the active state. Hiding the offer clears
    /// onClick, which makes the click guard reject further clicks.
    /// </summary>
    public void SetStatus(bool status, Action clickCallback = null) {
        onClick = clickCallback;
        ActiveOffer = status;
        gameObject.SetActive(status);
    }

    /// <summary>
    /// The world position is turned into local UI space. The end point is the local origin, so
    /// every offer flies to the same spot under its parent.
    /// </summary>
    public void SetContent(Vector2 worldPos, UIAtlas atlas, string spriteName, System.Action onClick, BonusBoxDef bonusBoxDef) {
        this.bonusBoxDef = bonusBoxDef;
        var pos = Game.UI.WorldToUI(worldPos, CmpShoutoutOffer_Transform);
		Vector2 endPos = Vector2.zero;
        SetStatus(true, onClick);

        var tween = gameObject.GetComponent<iTween>();
        if (tween != null) {
            tween.enabled = false;
        }
        CmpShoutoutOffer_Transform.localPosition = pos;

        // Each call picks its own random control point. This means the path drawn from
        // originalPointsToGoTo can differ from the one actually travelled.
        Bezier2.GetPointsFromCurve(new Bezier2(pos, pos.AddOffset(flyCP.RandomXYOffset(flyCPOffset, flyCPOffset)), endPos), ref pointsToGoTo, 15);
        Bezier2.GetPointsFromCurve(new Bezier2(pos, pos.AddOffset(flyCP.RandomXYOffset(flyCPOffset, flyCPOffset)), endPos), ref originalPointsToGoTo, 15);

        Button_UISprite.atlas = atlas;
        Button_UISprite.spriteName = spriteName;
        inTransition = true;
        StartCoroutine(MoveToHomeCR());
    }
		
    /// <summary>
    /// Each frame the offer moves at most deltaTime × speed toward the current waypoint, and it
    /// takes the next waypoint once it is within 0.001. For example, at speed 10 and 60 frames a
    /// second that is about 0.17 units per frame. Clicks stay blocked until the last waypoint is
    /// reached.
    /// </summary>
    IEnumerator MoveToHomeCR() {
        var curWayPoint = pointsToGoTo[0];
        pointsToGoTo.RemoveAt(0);
        var done = false;
        while(done == false) {
            if(Vector2.Distance(CmpShoutoutOffer_Transform.localPosition, curWayPoint) < 0.001f) {
                if(pointsToGoTo.Count > 0) {
                    curWayPoint = pointsToGoTo[0];
                    pointsToGoTo.RemoveAt(0);
                } else {
                    done = true;
                }
            }
            CmpShoutoutOffer_Transform.localPosition = Vector2.MoveTowards(CmpShoutoutOffer_Transform.localPosition, curWayPoint, Game.Clock.deltaTime * speed);
            yield return null;
        }
        inTransition = false;
    }
    void OnDrawGizmos() {
        if(originalPointsToGoTo != null) {
            for(int z = 0; z < originalPointsToGoTo.Count; z++) {
                Gizmos.color = Color.magenta;
                // The points are stored in the parent's local space, so they are converted to
                // world space before drawing.
                Vector2 spot = CmpShoutoutOffer_Transform.parent.TransformPoint(originalPointsToGoTo[z]);
                Gizmos.DrawWireSphere(spot, 0.05f);
            }
        }

    }
}
