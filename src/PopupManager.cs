using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the popups, the prefab listings "UI/Popups/popup&lt;Name&gt;", under the UI camera. The active
/// popup is the one on top. A popup opened with queue waits (inactive) while another is active and
/// comes up when the ones before it are removed; one opened without queue goes on top at once and
/// the one below comes back when it is removed. Confirmations are other UI above the popups.
/// </summary>
public class PopupManager
{
    const string kPopupPath = "UI/Popups/";
    const float kFadeOutTime = 0.25f;

    class Entry
    {
        public GameObject go;
        public Action onRemoved;
        public bool pauseGame;
        public bool pausedClock;
    }

    public static PopupManager Instance;
    public static GameObject activePopup;
    public static List<GameObject> activeOtherUI = new List<GameObject>();

    static Entry active;
    static readonly List<Entry> below = new List<Entry>();
    static readonly Queue<Entry> waiting = new Queue<Entry>();

    public PopupManager()
    {
        Instance = this;
        active = null;
        activePopup = null;
        activeOtherUI.Clear();
        below.Clear();
        waiting.Clear();
    }

    public GameObject GetActivePopup()
    {
        return activePopup;
    }

    /// <param name="queue">Wait for the active popup to go before showing.</param>
    /// <param name="hideCurrent">When going on top at once, hide the popup below until this one goes.</param>
    /// <param name="onRemoved">Runs when this popup is removed.</param>
    /// <param name="pauseGame">Pauses the game clock while this popup is active.</param>
    public GameObject SetActivePopup(E.PopupList popup, bool queue = true, bool hideCurrent = true, Action onRemoved = null, bool pauseGame = false)
    {
        return SetActivePopup("popup" + popup, queue, hideCurrent, onRemoved, pauseGame);
    }

    public GameObject SetActivePopup(string name, bool queue = true, bool hideCurrent = true, Action onRemoved = null, bool pauseGame = false)
    {
        GameObject go = GameResources.Instantiate(Resources.Load<GameObject>(kPopupPath + name), Game.UI.uiCamera.transform);
        Entry entry = new Entry { go = go, onRemoved = onRemoved, pauseGame = pauseGame };
        if (active != null && queue)
        {
            go.SetActive(false);
            waiting.Enqueue(entry);
        }
        else
        {
            if (active != null)
            {
                if (hideCurrent)
                    active.go.SetActive(false);
                below.Add(active);
            }
            Show(entry);
        }
        return go;
    }

    static void Show(Entry entry)
    {
        active = entry;
        activePopup = entry.go;
        entry.go.SetActive(true);
        if (entry.pauseGame && !Game.Clock.isPaused)
        {
            entry.pausedClock = true;
            Game.Clock.Pause();
        }
    }

    /// <param name="fadeOut">Fades the popup's panel out before destroying it; popups that animate
    /// their own exit pass false and go at once.</param>
    public void RemoveActivePopup(bool fadeOut = true)
    {
        if (active == null)
            return;

        Entry entry = active;
        active = null;
        activePopup = null;
        UIPanel panel = entry.go.GetComponent<UIPanel>();
        if (fadeOut && panel != null)
        {
            Game.StartCR(Coroutines.Fade(panel, panel.alpha, 0f, kFadeOutTime, null, 0f, () => UnityEngine.Object.Destroy(entry.go)));
        }
        else
        {
            UnityEngine.Object.Destroy(entry.go);
        }
        if (entry.pausedClock)
            Game.Clock.Resume();

        if (below.Count > 0)
        {
            Entry under = below[below.Count - 1];
            below.RemoveAt(below.Count - 1);
            Show(under);
        }
        else if (waiting.Count > 0)
        {
            Show(waiting.Dequeue());
        }
        Utils.SafeInvoke(entry.onRemoved);
    }

    public void CreateConfirmation(object[] text, bool okOnly, Action yes, Action no = null, string frameSprite = null)
    {
        CreateConfirmation(text[0].ToString(), text[1].ToString(), okOnly, yes, no, frameSprite);
    }

    /// <summary>
    /// A question above the popups. okOnly leaves only the button that answers no; each answer
    /// closes the confirmation and then runs its action.
    /// </summary>
    public void CreateConfirmation(string title, string message, bool okOnly, Action yes, Action no = null, string frameSprite = null)
    {
        GameObject go = GameResources.Instantiate(Resources.Load<GameObject>(kPopupPath + "popupConfirmation"), Game.UI.uiCamera.transform);
        activeOtherUI.Add(go);
        go.GetComponent<PopupConfirmation>().SetValues(title, message, okOnly, yes, no, frameSprite);
    }

    /// <summary>
    /// Goes on top at once and pauses the game while up. The teaser and the final prize are the
    /// dungeon's reward popup, showing its final chest.
    /// </summary>
    public static void ShowDungeonPopup(DungeonPopupType type)
    {
        PopupDungeonReward reward = Instance.SetActivePopup("popupDungeon" + type, false, true, null, true).GetComponent<PopupDungeonReward>();
        if (reward != null)
        {
            reward.Initialize();
            reward.ShowFinalPrize(Game.DailyDungeon, type == DungeonPopupType.Teaser);
        }
    }

    public static void ShowSquire(string story)
    {
        Instance.SetActivePopup("popupSquire", false, false).GetComponent<PopupSquire>().SetContent(story);
    }

    public static void ShowRevivePopUp()
    {
        Instance.SetActivePopup("popupRevive", false);
    }
}
