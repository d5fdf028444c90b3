/*
 * Shows the party prize window. Awake looks up its NGUI widgets by name, reads the saved goal
 * information to set the personal and party progress labels, colours and lock icons, and then
 * slides the window in from the side. The slide-in coroutine is what allows the bar animation, so
 * Update fills the two progress bars only after the window has arrived; confetti and fireworks
 * fire at the same moment. The Okay button starts the slide-out, and the callback given to that
 * move removes the popup through the popup manager. The on-screen and hidden positions are static,
 * shared between instances and rewritten in every Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupPartyPrize : MonoBehaviour
{
    /// <summary>
    /// Filled by Game.DicAll in Awake and read only there. Each key read below pairs a widget name
    /// with a component type name. A key that is not present makes the dictionary indexer throw
    /// KeyNotFoundException, which stops Awake before the window is placed or shown.
    /// </summary>
    [System.NonSerialized]
    private Dictionary<string, Component> components = null;

    [System.NonSerialized]
    public ButtonAnimate Item1_Lock_ButtonAnimate;

    [System.NonSerialized]
    public ButtonAnimate Item2_Lock_ButtonAnimate;

    [System.NonSerialized]
    public ButtonAnimate Item3_Lock_ButtonAnimate;

    [System.NonSerialized]
    public ButtonAnimate Item4_Lock_ButtonAnimate;

    [System.NonSerialized]
    public ButtonNGUI Okay_ButtonNGUI;

    [System.NonSerialized]
    public TweenAlpha Desc_TweenAlpha;

    [System.NonSerialized]
    public UILabel Desc_UILabel;

    [System.NonSerialized]
    public UILabel Title_UILabel;

    [System.NonSerialized]
    public UILabel Okay_label_UILabel;

    [System.NonSerialized]
    public UILabel PersonalProgress_Label_UILabel;

    [System.NonSerialized]
    public UILabel Item4_Name_UILabel;

    [System.NonSerialized]
    public UILabel Item4_BarLabel_UILabel;

    [System.NonSerialized]
    public UILabel PersonalTitle_UILabel;

    [System.NonSerialized]
    public UILabel PartyTitle_UILabel;

    [System.NonSerialized]
    public UISprite ClickShield_UISprite;

    [System.NonSerialized]
    public UISprite BG_UISprite;

    [System.NonSerialized]
    public UISprite Filigree1_UISprite;

    [System.NonSerialized]
    public UISprite Filigree2_UISprite;

    [System.NonSerialized]
    public UISprite Filigree3_UISprite;

    [System.NonSerialized]
    public UISprite Filigree4_UISprite;

    [System.NonSerialized]
    public UISprite Dim_UISprite;

    [System.NonSerialized]
    public UISprite Okay_UISprite;

    [System.NonSerialized]
    public UISprite Okay_Highlight_UISprite;

    [System.NonSerialized]
    public UISprite PersonalProgress_OL_UISprite;

    [System.NonSerialized]
    public UISprite PersonalProgress_Bg_UISprite;

    [System.NonSerialized]
    public UISprite PersonalProgress_Fill_UISprite;

    [System.NonSerialized]
    public UISprite PersonalProgress_Dim_UISprite;

    [System.NonSerialized]
    public UISprite Item1_Icon_UISprite;

    [System.NonSerialized]
    public UISprite Item1_Frame_UISprite;

    [System.NonSerialized]
    public UISprite Item1_BG_UISprite;

    [System.NonSerialized]
    public UISprite Item1_Lock_UISprite;

    [System.NonSerialized]
    public UISprite Item1_Dim_UISprite;

    [System.NonSerialized]
    public UISprite Item2_Lock_UISprite;

    [System.NonSerialized]
    public UISprite Item2_Dim_UISprite;

    [System.NonSerialized]
    public UISprite Item2_BG_UISprite;

    [System.NonSerialized]
    public UISprite Item2_Frame_UISprite;

    [System.NonSerialized]
    public UISprite Item2_Icon_UISprite;

    [System.NonSerialized]
    public UISprite Item3_Icon_UISprite;

    [System.NonSerialized]
    public UISprite Item3_Frame_UISprite;

    [System.NonSerialized]
    public UISprite Item3_BG_UISprite;

    [System.NonSerialized]
    public UISprite Item3_Lock_UISprite;

    [System.NonSerialized]
    public UISprite Item3_Dim_UISprite;

    [System.NonSerialized]
    public UISprite Item4_Dim1_UISprite;

    [System.NonSerialized]
    public UISprite Item4_Icon_UISprite;

    [System.NonSerialized]
    public UISprite Item4_Frame_UISprite;

    [System.NonSerialized]
    public UISprite Item4_BG_UISprite;

    [System.NonSerialized]
    public UISprite Item4_BarOL_UISprite;

    [System.NonSerialized]
    public UISprite Item4_BarBg_UISprite;

    [System.NonSerialized]
    public UISprite Item4_BarFill_UISprite;

    [System.NonSerialized]
    public UISprite Item4_Lock_UISprite;

    [System.NonSerialized]
    public UISprite Item4_Dim_UISprite;

    [System.NonSerialized]
    public UISprite PersonalDim_UISprite;

    [System.NonSerialized]
    public UISprite PartyDim_UISprite;

    [System.NonSerialized]
    public UISprite SeparationSprite_UISprite;

    [System.NonSerialized]
    public UIWidget Main_UIWidget;

    [System.NonSerialized]
    public UIWidget PersonalProgress_UIWidget;

    [System.NonSerialized]
    public UIWidget Item1_UIWidget;

    [System.NonSerialized]
    public UIWidget Item2_UIWidget;

    [System.NonSerialized]
    public UIWidget Item3_UIWidget;

    [System.NonSerialized]
    public UIWidget Item4_UIWidget;

	/// <summary>
	/// Passed to Utils.Move for both the slide-in and the slide-out; because it is public and
	/// static, one change affects every window of this class.
	/// </summary>
	public static float windowTransSpeed = 0.25f;
	/// <summary>
	/// Static, so shared by all instances; Awake rewrites both each time, with the hidden spot 1500
	/// units to the right of the on-screen origin in local space.
	/// </summary>
	private static Vector3 mainPosition;
	private static Vector3 hiddenPosition;	
	private static Vector3 origDescDimPos, origDescPos;

    private bool CompletedTier1 = false;
    private bool CompletedTier2 = false;
    private bool CompletedTier3 = false;
    private bool CompletedGlobal = false;
    /// <summary>
    /// Added to curLerpAmount per second of frame time, so at 1 the bar fill runs for about one
    /// second from start to end.
    /// </summary>
    private float lerpSpeed = 1;

    /// <summary>
    /// Fill targets for the personal bar and the party bar. Both are read from the saved goal info
    /// in Awake and are reached when the animation in Update ends.
    /// </summary>
    private float tierPercent = 0;

    private float globalPercent = 0;

    private int leftOverTier1 = 0;
    private int leftOverTier2 = 0;
    private int leftOverTier3 = 0;
    private int globalLeftOver = 0;

    /// <summary>
    /// canLerpInBars is set by TransInCR once the slide-in finishes. lerpInBarsDone stops further
    /// updates after curLerpAmount reaches 1, so the fill plays only once per window.
    /// </summary>
    private bool lerpInBarsDone = false;
    private bool canLerpInBars = false;
    private float curLerpAmount = 0;
    private float curFillPercent1 = 0;
    private float curFillPercent2 = 0;
    private float curFillPercent3 = 0;
    private float curFillPercent4 = 0;


    /// <summary>
    /// Tier reported by the saved info; it selects which tier's remaining amount and percent drive
    /// the personal label and bar.
    /// </summary>
    private int curTier = 0;

	void Awake(){

        // The lookups must come first, because every later step in Awake writes to these fields.
        Game.DicAll(gameObject, out components);

        Item1_Lock_ButtonAnimate = components["Item1_Lock_ButtonAnimate"] as ButtonAnimate;


        Item2_Lock_ButtonAnimate = components["Item2_Lock_ButtonAnimate"] as ButtonAnimate;


        Item3_Lock_ButtonAnimate = components["Item3_Lock_ButtonAnimate"] as ButtonAnimate;


        Item4_Lock_ButtonAnimate = components["Item4_Lock_ButtonAnimate"] as ButtonAnimate;


        Okay_ButtonNGUI = components["Okay_ButtonNGUI"] as ButtonNGUI;


        Desc_TweenAlpha = components["Desc_TweenAlpha"] as TweenAlpha;


        Desc_UILabel = components["Desc_UILabel"] as UILabel;


        Title_UILabel = components["Title_UILabel"] as UILabel;


        Okay_label_UILabel = components["Okay_label_UILabel"] as UILabel;


        PersonalProgress_Label_UILabel = components["PersonalProgress_Label_UILabel"] as UILabel;


        Item4_Name_UILabel = components["Item4_Name_UILabel"] as UILabel;


        Item4_BarLabel_UILabel = components["Item4_BarLabel_UILabel"] as UILabel;


        PersonalTitle_UILabel = components["PersonalTitle_UILabel"] as UILabel;


        PartyTitle_UILabel = components["PartyTitle_UILabel"] as UILabel;


        ClickShield_UISprite = components["ClickShield_UISprite"] as UISprite;


        BG_UISprite = components["BG_UISprite"] as UISprite;


        Filigree1_UISprite = components["Filigree1_UISprite"] as UISprite;


        Filigree2_UISprite = components["Filigree2_UISprite"] as UISprite;


        Filigree3_UISprite = components["Filigree3_UISprite"] as UISprite;


        Filigree4_UISprite = components["Filigree4_UISprite"] as UISprite;


        Dim_UISprite = components["Dim_UISprite"] as UISprite;


        Okay_UISprite = components["Okay_UISprite"] as UISprite;


        Okay_Highlight_UISprite = components["Okay_Highlight_UISprite"] as UISprite;


        PersonalProgress_OL_UISprite = components["PersonalProgress_OL_UISprite"] as UISprite;


        PersonalProgress_Bg_UISprite = components["PersonalProgress_Bg_UISprite"] as UISprite;


        PersonalProgress_Fill_UISprite = components["PersonalProgress_Fill_UISprite"] as UISprite;


        PersonalProgress_Dim_UISprite = components["PersonalProgress_Dim_UISprite"] as UISprite;


        Item1_Icon_UISprite = components["Item1_Icon_UISprite"] as UISprite;


        Item1_Frame_UISprite = components["Item1_Frame_UISprite"] as UISprite;


        Item1_BG_UISprite = components["Item1_BG_UISprite"] as UISprite;


        Item1_Lock_UISprite = components["Item1_Lock_UISprite"] as UISprite;


        Item1_Dim_UISprite = components["Item1_Dim_UISprite"] as UISprite;


        Item2_Lock_UISprite = components["Item2_Lock_UISprite"] as UISprite;


        Item2_Dim_UISprite = components["Item2_Dim_UISprite"] as UISprite;


        Item2_BG_UISprite = components["Item2_BG_UISprite"] as UISprite;


        Item2_Frame_UISprite = components["Item2_Frame_UISprite"] as UISprite;


        Item2_Icon_UISprite = components["Item2_Icon_UISprite"] as UISprite;


        Item3_Icon_UISprite = components["Item3_Icon_UISprite"] as UISprite;


        Item3_Frame_UISprite = components["Item3_Frame_UISprite"] as UISprite;


        Item3_BG_UISprite = components["Item3_BG_UISprite"] as UISprite;


        Item3_Lock_UISprite = components["Item3_Lock_UISprite"] as UISprite;


        Item3_Dim_UISprite = components["Item3_Dim_UISprite"] as UISprite;


        Item4_Dim1_UISprite = components["Item4_Dim1_UISprite"] as UISprite;


        Item4_Icon_UISprite = components["Item4_Icon_UISprite"] as UISprite;


        Item4_Frame_UISprite = components["Item4_Frame_UISprite"] as UISprite;


        Item4_BG_UISprite = components["Item4_BG_UISprite"] as UISprite;


        Item4_BarOL_UISprite = components["Item4_BarOL_UISprite"] as UISprite;


        Item4_BarBg_UISprite = components["Item4_BarBg_UISprite"] as UISprite;


        Item4_BarFill_UISprite = components["Item4_BarFill_UISprite"] as UISprite;


        Item4_Lock_UISprite = components["Item4_Lock_UISprite"] as UISprite;


        Item4_Dim_UISprite = components["Item4_Dim_UISprite"] as UISprite;


        PersonalDim_UISprite = components["PersonalDim_UISprite"] as UISprite;


        PartyDim_UISprite = components["PartyDim_UISprite"] as UISprite;


        SeparationSprite_UISprite = components["SeparationSprite_UISprite"] as UISprite;


        Main_UIWidget = components["Main_UIWidget"] as UIWidget;


        PersonalProgress_UIWidget = components["PersonalProgress_UIWidget"] as UIWidget;


        Item1_UIWidget = components["Item1_UIWidget"] as UIWidget;


        Item2_UIWidget = components["Item2_UIWidget"] as UIWidget;


        Item3_UIWidget = components["Item3_UIWidget"] as UIWidget;


        Item4_UIWidget = components["Item4_UIWidget"] as UIWidget;




        mainPosition = new Vector3(0,0,0);
		hiddenPosition = new Vector3(1500,0,0);
		
		// Starts off screen so the window is not seen at its final spot before moving; TransIn
		// then carries it from here to mainPosition.
		Main_UIWidget.transform.localPosition = hiddenPosition;

        // The Okay button only starts the slide-out; the popup itself is removed later by the
        // callback given in TransOutCR.
        Okay_ButtonNGUI.ClickCallback = delegate(){
            TransOut();
        };

        GlobalGoalInfo info = SaveDataManager.SaveData.goalInformation;

        leftOverTier1 = info.GetLeftOfTier(1);
        leftOverTier2 = info.GetLeftOfTier(2);
        leftOverTier3 = info.GetLeftOfTier(3);
        // Clamped at zero so a goal past its target never shows a negative shortfall. For example,
        // Goal 500 and Current 620 give 0, while Goal 500 and Current 380 give 120.
        globalLeftOver = Mathf.Max(0, info.oldGoal.Goal - info.oldGoal.Current);

        curTier = info.GetTier();

        int curLeftOfTier = info.GetLeftOfTier(curTier);

        string rewardMeasure = info.oldGoal.GetTypeMeasure();

        // True when nothing is left in the current tier. It selects the Complete text, the yellow
        // outline and the yellow fill for the personal bar.
        bool globalPointsMaster = curLeftOfTier <= 0;


        tierPercent = info.GetPercentOfTierFinished(curTier);

        globalPercent = info.GetPercentOfOldGoal();

        // The party goal counts as complete only when the percent equals 1; this flag drives the
        // party label, the fill colour and the fourth lock.
        CompletedGlobal = globalPercent == 1;

        // For example, with 40 left in the current tier the label reads Missed next reward by 40,
        // followed directly by the old goal's measure string with no space added here.
        PersonalProgress_Label_UILabel.text = globalPointsMaster ? "Complete!" : "Missed next reward by " + curLeftOfTier.ToString() + rewardMeasure;

        Item4_BarLabel_UILabel.text = CompletedGlobal ? "Complete!" : "Missed reward by " + globalLeftOver.ToString() + rewardMeasure;


        if (globalPointsMaster)
        {
            PersonalProgress_Label_UILabel.effectColor = Colors.UIYellowOL;
        }

        if (CompletedGlobal)
        {
            Item4_BarLabel_UILabel.effectColor = Colors.UIYellowOL;
        }

        PersonalProgress_Fill_UISprite.color = globalPointsMaster ? Colors.UIYellow : Colors.UIFillBar;

        Item4_BarFill_UISprite.color = CompletedGlobal ? Colors.UIYellow : Colors.UIFillBar;


        // Each tier's lock stays visible unless that tier's own percent equals 1. These checks use
        // the per-tier percents rather than curTier, so earlier finished tiers unlock as well.
        Item1_Lock_UISprite.gameObject.SetActive(info.GetPercentOfTierFinished(1) != 1);

        Item2_Lock_UISprite.gameObject.SetActive(info.GetPercentOfTierFinished(2) != 1);

        Item3_Lock_UISprite.gameObject.SetActive(info.GetPercentOfTierFinished(3) != 1);

        Item4_Lock_UISprite.gameObject.SetActive(!CompletedGlobal);


        // Both bars start empty so the Update animation grows them from zero once the slide-in
        // ends.
        PersonalProgress_Fill_UISprite.fillAmount = 0;
        Item4_BarFill_UISprite.fillAmount = 0;


		
		// Called last so the labels, colours and locks are set before the window starts moving.
		TransIn();

        // Reports one showing of this window to the server each time it wakes.
        ServerManager.ReportMetricV2(E.MetricType.PartyPrizeWindowShown.ToString(), 1, false);
	}

    /// <summary>
    /// Each frame between the end of the slide-in and the end of the fill, curLerpAmount grows by
    /// deltaTime times lerpSpeed and is clamped to 1. The slowIn curve shapes that value before
    /// both bars are lerped up from zero. For example, a tierPercent of 0.6 at a curve value of 0.5
    /// gives a fill of 0.3. The frame that reaches 1 still runs the lerp, so the bars finish at the
    /// curve's value at 1.
    /// </summary>
    void Update()
    {
        if (canLerpInBars && !lerpInBarsDone)
        {
            curLerpAmount += Time.deltaTime * lerpSpeed;

            if (curLerpAmount >= 1)
            {
                curLerpAmount = 1;
                lerpInBarsDone = true;
            }

            float lerpAmount = Game.curves.slowIn.Evaluate(curLerpAmount);

            curFillPercent1 = Mathf.Lerp(0f, tierPercent, lerpAmount);

            curFillPercent4 = Mathf.Lerp(0f, globalPercent, lerpAmount);

            PersonalProgress_Fill_UISprite.fillAmount = curFillPercent1;

            Item4_BarFill_UISprite.fillAmount = curFillPercent4;

        }
    }

	/// <summary>
	/// Public wrappers that start the coroutines; TransIn is called from Awake and TransOut from
	/// the Okay button.
	/// </summary>
	public void TransIn(){
		StartCoroutine(TransInCR());
	}
	
	public void TransOut(){
		StartCoroutine(TransOutCR());
	}

	#region OPENING/CLOSING

	/// <summary>
	/// Yields the nested Move coroutine and so waits for the whole slide-in. Only after the window
	/// is in place do the bars begin filling and the confetti and fireworks fire.
	/// </summary>
	IEnumerator TransInCR(){

		yield return StartCoroutine(Utils.Move(Main_UIWidget.transform, hiddenPosition, mainPosition, windowTransSpeed, Game.curves.transIn));

        canLerpInBars = true;

        Game.FireConfetti(90, 0.1f, 1f, 0.008f);

        Game.FireWorkShow();

		yield return null;
	}

	IEnumerator TransOutCR(){

        // The move is started without being waited on, and removing the popup is left to the
        // callback given to Utils.Move; this coroutine itself ends one frame later.
        StartCoroutine(Utils.Move(Main_UIWidget.transform, mainPosition, hiddenPosition, windowTransSpeed, Game.curves.transOut, action: delegate()
        {
            Game.PopupM.RemoveActivePopup(false);
        }));

		yield return null;
	}
	#endregion
}
