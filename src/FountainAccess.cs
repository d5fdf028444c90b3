/*
 * Places the fountain at the right edge of the screen and opens the fountain dungeon popup when it
 * is clicked. Its state is static and shared by all instances. chestsLeft switches between the
 * fountainOptions and fountainEmpty children, and ResetFountain restores it along with the hub
 * flags. Clicks are ignored while no chests remain, while a confirmation overlay is showing, while
 * the hub is being exited, or while another popup is active.
 */
using UnityEngine;

public class FountainAccess : MonoBehaviour
{
    private Transform _transform;
    private Collider2D _collider;
    public static GameObject fountainOptions;
    public static GameObject fountainEmpty;
    public static GameObject overlayingConfirmation;
    public static bool exitingHub;

    public static bool _chestsLeft;
    /// <summary>
    /// Setting this before Awake has found the children only stores the flag. After Awake it also
    /// swaps which child is visible.
    /// </summary>
    public static bool chestsLeft
    {
        get
        {
            return _chestsLeft;
        }
        set
        {
            _chestsLeft = value;

            if(fountainOptions == null) { return; }
            fountainOptions.SetActive(value);
            fountainEmpty.SetActive(!value);
        }
    }

    private void Awake ()
    {
        _transform = GetComponent<Transform>();
        Vector3 screenRightMiddle = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, 0.0f));
        
        // Right screen edge at half height, moved 1.4 units in, at depth 1. Camera.main must exist
        // during Awake.
        _transform.localPosition = new Vector3(screenRightMiddle.x - 1.4f, screenRightMiddle.y, 1.0f);
        _collider = _transform.GetComponent<Collider2D>();

        fountainOptions = _transform.Find("fountainOptions").gameObject;
        fountainEmpty = _transform.Find("fountainEmpty").gameObject;

        fountainEmpty.SetActive(false);
        chestsLeft = true;
    }

    public static void ResetFountain()
    {
        chestsLeft = true;

        //show the popup again, reset fields
        PopupFountain.shownOnceInHub = false;
        exitingHub = false;
    }

    private void Update()
    {
        if (chestsLeft && Input.GetMouseButtonDown(0))
        {
            if (overlayingConfirmation == null || !overlayingConfirmation.activeSelf)
            {
                if (!exitingHub)
                {
                    Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Matching z to the collider's centre makes the bounds check depend only on x
                    // and y.
                    worldPoint.z = _collider.bounds.center.z;

                    //while no popups are active, allow for the press of the fountain
                    if (PopupManager.activePopup == null)
                    {
                        if (_collider.bounds.Contains(worldPoint))
                        {
                            PopupManager.ShowDungeonPopup(DungeonPopupType.Fountain);
                        }
                    }
                }
            }
        }
    }
}
