using UnityEngine;

/// <summary>
/// The player's screen between runs: currencies in the header, the stat tabs, the item shop and
/// rune screen, the promo, bundle and party-quest buttons, and play, which leads to the mode panel.
/// </summary>
public class PanelPlayer : Panel
{
    public UILabel labelGold;
    public UILabel labelEpic;
    public ButtonNGUI buttonPlay;
    public ButtonNGUI buttonItems;
    public ButtonNGUI buttonRunes;
    public GameObject buttonPromo;
    public GameObject buttonBundle;
    public GameObject buttonPartyQuest;
    public GameObject partyQuestNotif;

    /// <summary>
    /// One per tab, in hierarchy order. The rune screen refreshes tab 0 when it closes.
    /// </summary>
    [System.NonSerialized]
    public CmpPlayerTab[] cmpActiveTabs;

    public override void Awake()
    {
        base.Awake();
        cmpActiveTabs = GetComponentsInChildren<CmpPlayerTab>(true);

        buttonPlay.ClickCallback = () => Game.UI.ShowPanel(UIManager.Panels.GameMode);
        buttonItems.ClickCallback = () => Game.PopupM.SetActivePopup("popupItems", false);
        buttonRunes.ClickCallback = () => Game.PopupM.SetActivePopup("popupRuneShop", false);
        buttonPromo.GetComponent<ButtonNGUI>().ClickCallback = ShowPromo;
        buttonBundle.GetComponent<ButtonNGUI>().ClickCallback = () => Game.PopupM.SetActivePopup("popupBundlesOffer", false).GetComponent<PopupBundlesOffer>().SetContent();
        buttonPartyQuest.GetComponent<ButtonNGUI>().ClickCallback = () => Game.PopupM.SetActivePopup("popupPartyQuest", false);
    }

    void Start()
    {
        Hide();
    }

    void Update()
    {
        if (Game.CanBackOutPanel(gameObject))
        {
            Game.UI.ShowPanel(UIManager.Panels.MainMenu);
        }
    }

    public override void Init(Context ctx = null)
    {
        base.Init(ctx);
        UpdateHeader();
        for (int i = 0; i < cmpActiveTabs.Length; i++)
        {
            RefreshTab(i);
        }
    }

    public void UpdateHeader()
    {
        labelGold.text = Game.PlayerM.CurPlayer.CurrencyGold.ToString();
        labelEpic.text = Game.PlayerM.CurPlayer.CurrencyEpicCoins.ToString();
    }

    public void RefreshTab(int index)
    {
        cmpActiveTabs[index].Init();
    }

    void ShowPromo()
    {
        GamePromo promo = Game.Server.Settings.CurrentPromo;
        Game.PopupM.SetActivePopup(E.PopupList.Info, false).GetComponent<PopupInfo>().SetValues(promo.Name, promo.Desc, promo.Icon, null);
    }
}
