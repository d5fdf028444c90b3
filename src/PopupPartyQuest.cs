/*
 * Shows the party quest window. Awake looks up its NGUI widgets by name; when both the current
 * server goal and the saved goal info exist, it also fills in the party bar, the personal tier
 * bar, the description and the text for the two tier buttons, and picks at most one completion
 * notice. TransIn slides the window in and only then lets Update grow the bars from zero; when
 * that growth ends, the chosen notice opens as a confirmation popup. Update also refreshes the
 * time label every frame and asks the server for a single resync once time runs out. The Okay
 * button updates the party quest state in the main UI and slides the window out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupPartyQuest : MonoBehaviour
{
    /// <summary>
    /// Filled by Game.DicAll in Awake. The keys read below pair a widget name with a component type
    /// name, and a key that is not present makes the indexer throw, so Awake stops before the
    /// window is placed.
    /// </summary>
    [System.NonSerialized]
    private Dictionary<string, Component> components = null;

    [System.NonSerialized]
    public ButtonNGUI Bar1_TierButton_ButtonNGUI;

    [System.NonSerialized]
    public ButtonNGUI Bar2_TierButton_ButtonNGUI;

    [System.NonSerialized]
    public ButtonNGUI Okay_ButtonNGUI;

    [System.NonSerialized]
    public UILabel Bar1_Label_UILabel;

    [System.NonSerialized]
    public UILabel Bar1_Title_UILabel;

    [System.NonSerialized]
    public UILabel Bar1_TitleTier_UILabel;

    [System.NonSerialized]
    public UILabel Bar2_Label_UILabel;

    [System.NonSerialized]
    public UILabel Bar2_Title_UILabel;

    [System.NonSerialized]
    public UILabel Bar2_TitleTier_UILabel;

    [System.NonSerialized]
    public UILabel Title_UILabel;

    [System.NonSerialized]
    public UILabel Time_UILabel;

    [System.NonSerialized]
    public UILabel Desc_Name_UILabel;

    [System.NonSerialized]
    public UILabel Desc_Label_UILabel;

    [System.NonSerialized]
    public UILabel Okay_label_UILabel;

    [System.NonSerialized]
    public UISprite ClickShield_UISprite;

    [System.NonSerialized]
    public UISprite Bar1_OL_UISprite;

    [System.NonSerialized]
    public UISprite Bar1_Bg_UISprite;

    [System.NonSerialized]
    public UISprite Bar1_Fill_UISprite;

    [System.NonSerialized]
    public UISprite Bar1_TierButton_UISprite;

    [System.NonSerialized]
    public UISprite Bar1_TierSprite_UISprite;

    [System.NonSerialized]
    public UISprite Bar2_OL_UISprite;

    [System.NonSerialized]
    public UISprite Bar2_Bg_UISprite;

    [System.NonSerialized]
    public UISprite Bar2_Fill_UISprite;

    [System.NonSerialized]
    public UISprite Bar2_TierButton_UISprite;

    [System.NonSerialized]
    public UISprite Bar2_TierSprite_UISprite;

    [System.NonSerialized]
    public UISprite Header_UISprite;

    [System.NonSerialized]
    public UISprite Desc_Fade_UISprite;

    [System.NonSerialized]
    public UISprite Desc_iconType_UISprite;

    [System.NonSerialized]
    public UISprite detail1_UISprite;

    [System.NonSerialized]
    public UISprite detail2_UISprite;

    [System.NonSerialized]
    public UISprite detail3_UISprite;

    [System.NonSerialized]
    public UISprite Okay_UISprite;

    [System.NonSerialized]
    public UISprite Okay_Highlight_UISprite;

    [System.NonSerialized]
    public UISprite BG_bottom_UISprite;

    [System.NonSerialized]
    public UISprite BG_upper_UISprite;

    [System.NonSerialized]
    public UISprite BG_banner_UISprite;

    [System.NonSerialized]
    public UISprite deco1_UISprite;

    [System.NonSerialized]
    public UISprite deco0_UISprite;

    [System.NonSerialized]
    public UIWidget Main_UIWidget;

    [System.NonSerialized]
    public UIWidget Bar1_UIWidget;

    [System.NonSerialized]
    public UIWidget Bar2_UIWidget;

    [System.NonSerialized]
    public UIWidget Desc_UIWidget;

	/// <summary>
	/// Static, so shared by every instance: once one window has asked for a resync at zero time,
	/// later windows skip it too, and this class never sets it back to false.
	/// </summary>
	public static bool syncAtZero = false;
    public static float windowTransSpeed = 0.25f;
	private static Vector3 mainPosition;
	private static Vector3 hiddenPosition;	
    private static Vector3 origDescDimPos, origDescPos;

    /// <summary>
    /// With a value of 2, curLerpAmount reaches 1 after about half a second, so these bars fill
    /// faster than the prize window's bars.
    /// </summary>
    private float lerpSpeed = 2;

    private bool lerpInBarsDone = false;
    private bool canLerpInBars = false;
    private float curLerpAmount = 0;
    /// <summary>
    /// The numbering crosses over: finalFillPercent1 holds the party goal percent and is drawn on
    /// Bar2, while finalFillPercent2 holds the personal tier percent and is drawn on Bar1.
    /// </summary>
    private float finalFillPercent1 = 0;
    private float curFillPercent1 = 0;

    private float finalFillPercent2 = 0;
    private float curFillPercent2 = 0;

    /// <summary>
    /// Selects the completion notice shown after the bars fill. The value is -1 for none, 1 to 3
    /// for the personal tiers and 4 for the party goal, and it is used as
    /// completionMessages[tierOfCompletion - 1].
    /// </summary>
    private int tierOfCompletion = -1;

    private string[] completionMessages;

    private string completionTitle;


	void Awake(){

        Game.DicAll(gameObject, out components);

        Bar1_TierButton_ButtonNGUI = components["Bar1_TierButton_ButtonNGUI"] as ButtonNGUI;


        Bar2_TierButton_ButtonNGUI = components["Bar2_TierButton_ButtonNGUI"] as ButtonNGUI;


        Okay_ButtonNGUI = components["Okay_ButtonNGUI"] as ButtonNGUI;


        Bar1_Label_UILabel = components["Bar1_Label_UILabel"] as UILabel;


        Bar1_Title_UILabel = components["Bar1_Title_UILabel"] as UILabel;


        Bar1_TitleTier_UILabel = components["Bar1_TitleTier_UILabel"] as UILabel;


        Bar2_Label_UILabel = components["Bar2_Label_UILabel"] as UILabel;


        Bar2_Title_UILabel = components["Bar2_Title_UILabel"] as UILabel;


        Bar2_TitleTier_UILabel = components["Bar2_TitleTier_UILabel"] as UILabel;


        Title_UILabel = components["Title_UILabel"] as UILabel;


        Time_UILabel = components["Time_UILabel"] as UILabel;


        Desc_Name_UILabel = components["Desc_Name_UILabel"] as UILabel;


        Desc_Label_UILabel = components["Desc_Label_UILabel"] as UILabel;


        Okay_label_UILabel = components["Okay_label_UILabel"] as UILabel;


        ClickShield_UISprite = components["ClickShield_UISprite"] as UISprite;


        Bar1_OL_UISprite = components["Bar1_OL_UISprite"] as UISprite;


        Bar1_Bg_UISprite = components["Bar1_Bg_UISprite"] as UISprite;


        Bar1_Fill_UISprite = components["Bar1_Fill_UISprite"] as UISprite;


        Bar1_TierButton_UISprite = components["Bar1_TierButton_UISprite"] as UISprite;


        Bar1_TierSprite_UISprite = components["Bar1_TierSprite_UISprite"] as UISprite;


        Bar2_OL_UISprite = components["Bar2_OL_UISprite"] as UISprite;


        Bar2_Bg_UISprite = components["Bar2_Bg_UISprite"] as UISprite;


        Bar2_Fill_UISprite = components["Bar2_Fill_UISprite"] as UISprite;


        Bar2_TierButton_UISprite = components["Bar2_TierButton_UISprite"] as UISprite;


        Bar2_TierSprite_UISprite = components["Bar2_TierSprite_UISprite"] as UISprite;


        Header_UISprite = components["Header_UISprite"] as UISprite;


        Desc_Fade_UISprite = components["Desc_Fade_UISprite"] as UISprite;


        Desc_iconType_UISprite = components["Desc_iconType_UISprite"] as UISprite;


        detail1_UISprite = components["detail1_UISprite"] as UISprite;


        detail2_UISprite = components["detail2_UISprite"] as UISprite;


        detail3_UISprite = components["detail3_UISprite"] as UISprite;


        Okay_UISprite = components["Okay_UISprite"] as UISprite;


        Okay_Highlight_UISprite = components["Okay_Highlight_UISprite"] as UISprite;


        BG_bottom_UISprite = components["BG_bottom_UISprite"] as UISprite;


        BG_upper_UISprite = components["BG_upper_UISprite"] as UISprite;


        BG_banner_UISprite = components["BG_banner_UISprite"] as UISprite;


        deco1_UISprite = components["deco1_UISprite"] as UISprite;


        deco0_UISprite = components["deco0_UISprite"] as UISprite;


        Main_UIWidget = components["Main_UIWidget"] as UIWidget;


        Bar1_UIWidget = components["Bar1_UIWidget"] as UIWidget;


        Bar2_UIWidget = components["Bar2_UIWidget"] as UIWidget;


        Desc_UIWidget = components["Desc_UIWidget"] as UIWidget;





        mainPosition = new Vector3(0,0,0);
		hiddenPosition = new Vector3(1500,0,0);
		
		// Starts off screen; TransIn moves the window from here to mainPosition.
		Main_UIWidget.transform.localPosition = hiddenPosition;

        Okay_ButtonNGUI.ClickCallback = delegate()
        {
            TransOut();
        };

        // Without both the server goal and the saved info, nothing below runs. The bars then keep
        // their prefab fill and the tier buttons get no click callbacks.
        if (ServerManager.CurrentGlobalGoal != null && SaveDataManager.SaveData.goalInformation != null)
        {
            GlobalGoal curGoal = ServerManager.CurrentGlobalGoal;
            GlobalGoalInfo info = SaveDataManager.SaveData.goalInformation;


            // For example, Goal 1000 and Current 750 give 0.75 as the party bar target and 250
            // left, so the label reads Prize in 250 followed by the measure string.
            float globalPercent = (float)curGoal.Current / (float)curGoal.Goal;
            finalFillPercent1 = globalPercent;

            int curLeftOver = Mathf.Max(0, (curGoal.Goal - curGoal.Current));

            string rewardMeasure = curGoal.GetTypeMeasure();

            
            Bar2_Label_UILabel.text = curLeftOver <= 0 ? "Complete!" : "Prize in " + curLeftOver + rewardMeasure;

            // The black outline set here is replaced by the yellow outline in the completion block
            // further down, so a finished party goal ends up with yellow.
            if (curLeftOver <= 0)
            {
                Bar2_Label_UILabel.effectColor = Color.black;
            }

            int personalProgress = info.fullProgress.Get();

            int curPersonalTier = info.GetTier();

            int curPersonalGoal = info.GetGoalOfTier(curPersonalTier);

            float curPersonalPercent = info.GetPercentOfTier(curPersonalTier);

            int leftOverCurPersonal = info.GetLeftOfTier(curPersonalTier);


            // Both bars use the same white sprite for background and fill, so the tint colours set
            // next decide how they look.
            Bar1_Bg_UISprite.spriteName = "frame_pet_upgrade_fill_white";
            Bar2_Bg_UISprite.spriteName = "frame_pet_upgrade_fill_white";

            Bar2_Fill_UISprite.spriteName = "frame_pet_upgrade_fill_white";
            Bar1_Fill_UISprite.spriteName = "frame_pet_upgrade_fill_white";

            Bar1_Bg_UISprite.color = Colors.UIFillBarBG;
            Bar2_Bg_UISprite.color = Colors.UIFillBarBG;

            Bar2_Fill_UISprite.color = Colors.UIFillBar;
            Bar1_Fill_UISprite.color = Colors.UIFillBar;


            // This text is written for every tier, including a finished tier 3; the case 3 branch
            // below overwrites it with Complete! when nothing is left.
            Bar1_Label_UILabel.text = "Next tier in " + leftOverCurPersonal + rewardMeasure;

            Bar1_TitleTier_UILabel.text = "Tier " + curPersonalTier.ToString();

            finalFillPercent2 = curPersonalPercent;

            // Picks the loot chest icon for tiers 1 to 3; any other tier value leaves the sprite
            // unchanged.
            switch(curPersonalTier){
                case 1:
                    Bar1_TierSprite_UISprite.spriteName = LootChestManager.GetDefString(LootChestTier.LootSackTier1, LootChest.DefValues.icon);
                break;
                case 2:
                    Bar1_TierSprite_UISprite.spriteName = LootChestManager.GetDefString(LootChestTier.LootSackTier2, LootChest.DefValues.icon);
                break;
                case 3:
                    Bar1_TierSprite_UISprite.spriteName = LootChestManager.GetDefString(LootChestTier.LootSackTier3, LootChest.DefValues.icon);
                break;
            }

            // Both bars start empty; Update fills them from zero after the slide-in.
            Bar2_Fill_UISprite.fillAmount = 0;
            Bar1_Fill_UISprite.fillAmount = 0;


            Desc_Name_UILabel.text = curGoal.Name;
            Desc_Label_UILabel.text = curGoal.Desc;

            Desc_iconType_UISprite.spriteName = curGoal.GetMiniIcon();

            completionTitle = "Congrats!";

            // Indexed by tierOfCompletion minus one: entries 0 to 2 belong to personal tiers 1 to
            // 3 and entry 3 to the party goal.
            completionMessages = new string[] {"You've completed the First Quest!", 
                                                "You've completed the Second Quest!",
                                                "You've completed the Third Quest!",
                                                "The Party Quest has been completed. Well done!"};



            string personalMsg = string.Empty;
            string personalTitle = string.Empty;

            // Reaching a tier means the one before it is finished. Tier 2 queues the tier 1
            // notice, tier 3 with some amount left queues the tier 2 notice, and tier 1 queues
            // none. Each saw flag is set here when the window opens, not when the notice appears,
            // so each notice is queued at most once while its flag stays set.
            switch (curPersonalTier)
            {
                case 1:
                    personalTitle = "Tier 1";
                    personalMsg = "Keep playing to win the Small Pouch!";
                    break;
                case 2:
                    personalTitle = "Tier 2";
                    personalMsg = "Keep playing to win the [4CFF4C]Medium Pouch[-]!";


                    if (!info.sawTier1RewardNotif)
                    {
                        tierOfCompletion = 1;
                        info.sawTier1RewardNotif = true;
                    }
                    break;
                case 3:
                    // Zero left in tier 3 is treated as all personal tiers being done: the bar
                    // label, outline and fill switch to the completed look, and the tier 3 notice
                    // is queued if it has not been seen.
                    if (leftOverCurPersonal == 0)
                    {
                        personalTitle = "Complete!";
                        personalMsg = "Congratulations! You've finished all of the Personal Quests!";
                        Bar1_Label_UILabel.text = "Complete!";
                        Bar1_Label_UILabel.effectColor = Colors.UIYellowOL;
                        Bar1_Fill_UISprite.color = Colors.UIYellow;
						
						
						if(!info.sawTier3RewardNotif){
							tierOfCompletion = 3;
							info.sawTier3RewardNotif = true;
						}
						
                    }
                    else
                    {
                        personalTitle = "Tier 3";
                        personalMsg = "Keep playing to win the [FFD800FF]Large Pouch[-]!";
						
						if(!info.sawTier2RewardNotif){
							tierOfCompletion = 2;
							info.sawTier2RewardNotif = true;
						}
                    }
                    break;
            }


            string globalMsg = string.Empty;
            string globalTitle = string.Empty;

            // Checked after the personal switch, so a new party completion sets tierOfCompletion
            // to 4 and replaces any personal notice queued above; only one notice is shown per
            // opening.
            if (curLeftOver <= 0)
            {
                globalTitle = "Complete!";
                globalMsg = "Congratulations! The Party Quest has been completed!";
                Bar2_Fill_UISprite.color = Colors.UIYellow;
                Bar2_Label_UILabel.effectColor = Colors.UIYellowOL;

                if (!info.sawGlobalGoalRewardNotif)
                {
                    tierOfCompletion = 4;
                    info.sawGlobalGoalRewardNotif = true;
                }
            }
            else
            {
                globalTitle = "Party Quest";
                globalMsg = "Keep playing together to win the [B25BFFFF]Epic Pouch[-]!";
            }

            // Each callback captures the title and message chosen above, so the button opens a
            // confirmation with the text for the current state. These callbacks are assigned only
            // when the guarded block runs.
            Bar1_TierButton_ButtonNGUI.ClickCallback = delegate()
            {
                PopupManager.Instance.CreateConfirmation(new object[] { personalTitle, personalMsg }, true, null, null, null);
            };

            Bar2_TierButton_ButtonNGUI.ClickCallback = delegate()
            {
                PopupManager.Instance.CreateConfirmation(new object[] { globalTitle, globalMsg }, true, null, null, null);
            };

        }


		
		// Runs even when the guard fails, so the window still slides in and the metric is still
		// reported.
		TransIn();

        ServerManager.ReportMetricV2(E.MetricType.PartyQuestWindowOpened.ToString(), 1, false);
	}

	public void TransIn(){
		StartCoroutine(TransInCR());
	}
	
	public void TransOut(){
		StartCoroutine(TransOutCR());
	}

    void Update()
    {
        // Everything in Update needs a current server goal; without one, neither the time label
        // nor the bars change.
        GlobalGoal curGoal = ServerManager.CurrentGlobalGoal;

        if (curGoal != null)
        {
            Time_UILabel.text = "Time Left: " + curGoal.TimeLeftString();

            // Asks for one resync once the bars have finished and the goal's time has run out;
            // syncAtZero keeps the request from repeating every frame.
            if (lerpInBarsDone && !syncAtZero && curGoal.SecsLeftOnGlobal() <= 0)
            {
                syncAtZero = true;
                ServerManager.SyncGlobalGoals();
            }

            // Uses the same fill animation as the prize window: curLerpAmount grows by deltaTime
            // times lerpSpeed, is clamped to 1 and is shaped by the slowIn curve. For example, a
            // party target of 0.75 at a curve value of 0.4 gives Bar2 a fill of 0.3.
            if (canLerpInBars && !lerpInBarsDone)
            {
                curLerpAmount += Time.deltaTime * lerpSpeed;

                if (curLerpAmount >= 1)
                {
                    curLerpAmount = 1;
                    lerpInBarsDone = true;

                    // The notice opens only on the frame the animation ends, just before that same
                    // frame sets the bars to their final fills.
                    if (tierOfCompletion != -1)
                    {
                        PopupManager.Instance.CreateConfirmation(new object[] { completionTitle, completionMessages[tierOfCompletion - 1] }, true, null, null, null);
                    }
                }

                float lerpAmount = Game.curves.slowIn.Evaluate(curLerpAmount);

                curFillPercent1 = Mathf.Lerp(0f, finalFillPercent1, lerpAmount);

                curFillPercent2 = Mathf.Lerp(0f, finalFillPercent2, lerpAmount);

                Bar2_Fill_UISprite.fillAmount = curFillPercent1;

                Bar1_Fill_UISprite.fillAmount = curFillPercent2;

            }
        }
    }


	#region OPENING/CLOSING

	IEnumerator TransInCR(){

		// Yields the whole slide-in before letting the bars fill.
		yield return StartCoroutine(Utils.Move(Main_UIWidget.transform, hiddenPosition, mainPosition, windowTransSpeed, Game.curves.transIn));

        canLerpInBars = true;

		yield return null;
	}

	IEnumerator TransOutCR(){

        // Before sliding out, tells Game.UI whether the goal still has time left; with no current
        // goal, that state is left untouched.
        GlobalGoal goal = ServerManager.CurrentGlobalGoal;

        if (goal != null)
            Game.UI.SetPartyQuestState(goal.SecsLeftOnGlobal() > 0);


        // Not waited on: the popup is removed by the callback given to Utils.Move, while this
        // coroutine ends a frame later.
        StartCoroutine(Utils.Move(Main_UIWidget.transform, mainPosition, hiddenPosition, windowTransSpeed, Game.curves.transOut, action: delegate()
        {
            Game.PopupM.RemoveActivePopup(false);
        }));

		yield return null;
	}
	#endregion
}
