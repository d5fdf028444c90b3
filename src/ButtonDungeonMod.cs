using UnityEngine;

/// <summary>
/// HUD button of the daily dungeon that opens the popup of the current set's rules. It slides in
/// when the set has rules and is hidden otherwise.
/// </summary>
public class ButtonDungeonMod : ButtonNGUI
{
    public static ButtonDungeonMod Instance;

    const float kSlideTime = 0.3f;
    static readonly Vector3 HiddenOffset = new Vector3(-300f, 0f, 0f);

    Vector3 shownPos;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        shownPos = transform.localPosition;
        ClickCallback = () => PopupManager.ShowDungeonPopup(DungeonPopupType.Mod);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SlideIn()
    {
        gameObject.SetActive(true);
        StartCoroutine(Coroutines.Move(transform, shownPos + HiddenOffset, shownPos, kSlideTime));
    }
}
