/*
 * A breakable sprite that loses one health per hit and shows a damage sprite chosen by its
 * remaining health. At zero it plays a break animation and hides its renderer. Hits come through
 * UpdateClickBreakable, which a caller must run each frame: in attack mode it counts one hit per
 * player attack, and otherwise a left click inside an offset rectangle around the object. OnEnable
 * restores position, health and visibility so the object can be reused.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SpriteRenderer))]
public class ClickBreakable : MonoBehaviour
{

    private SpriteRenderer theRenderer;
    /// <summary>
    /// Hides Component.transform with a field that Awake fills.
    /// </summary>
    public new Transform transform;

    [System.NonSerialized]
    private Rect clickRect;
    [SerializeField]
    public Vector2 clickRectSize;
    [SerializeField]
    public Vector2 clickRectOffset;
    [SerializeField]
    public int MaxHealth = 0;
    [System.NonSerialized]
    public int CurHealth = 0;
    [System.NonSerialized]
    private Vector3 StartPos;

    public Sprite[] healthSprites;
    [Tooltip("Postfix of _breakAnim on the anim sprites")]
    public Sprite[] breakAnimation;
    [Tooltip("Frame Delay in (sec) for the break animation")]
    public float FrameDelay = 0;

    [System.NonSerialized]
    private System.Action OnBreak = null;

    [SerializeField]
    public bool AttackToBreak;
    [System.NonSerialized]
    private bool CanAttack = false;

    void Awake()
    {
        transform = GetComponent<Transform>();
        StartPos = transform.localPosition;
        theRenderer = transform.GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        transform.localPosition = StartPos;
        theRenderer.enabled = true;
        CurHealth = MaxHealth;
        // Only the size is set here. The center is recomputed from the current position on each
        // click check.
        clickRect.size = clickRectSize;
        SetHealthSprite();
    }

    public void UpdateClickBreakable()
    {
        // CanAttack is re-armed only after isAttacking goes false, so a held attack lands one hit.
        if (AttackToBreak && Game.PlayerM.Controller.isAttacking && CanAttack)
        {
            CanAttack = false;
            Hit();
        }
        else if (AttackToBreak && !Game.PlayerM.Controller.isAttacking && !CanAttack)
        {
            CanAttack = true;
        }
        else if (!AttackToBreak && Input.GetMouseButtonDown(0))
        {
            UpdateClickBreakable(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }

    public void UpdateClickBreakable(Vector3 clickPos)
    {
        clickRect.center = transform.position + new Vector3(clickRectOffset.x, clickRectOffset.y, 0);

        if (clickRect.Contains(clickPos))
        {
            Hit();
        }
    }

    public void Hit()
    {
        CurHealth -= 1;
        // Above zero updates the sprite, and exactly zero starts the break. Lower values do
        // nothing, so hits after breaking are ignored.
        if (CurHealth > 0)
        {
            SetHealthSprite();
        }
        else if (CurHealth == 0)
        {
            StartCoroutine("BreakAnimCR");
        }
    }

    IEnumerator BreakAnimCR()
    {
        if (breakAnimation.Length > 0)
        {
            int CurrentFrameIndex = 0;
            while (CurrentFrameIndex < breakAnimation.Length)
            {
                theRenderer.sprite = breakAnimation[CurrentFrameIndex];
                CurrentFrameIndex++;
                // Every frame, the last one included, stays up for FrameDelay before the renderer
                // hides. Four frames at 0.1 take about 0.4 seconds.
                yield return new WaitForSeconds(FrameDelay);
            }
        }
        if (OnBreak != null)
        {
            OnBreak();
        }
        theRenderer.enabled = false;
    }

    void SetHealthSprite()
    {

        float t = (float)CurHealth / MaxHealth;
        // With 4 sprites and MaxHealth 3, health 3 gives index 0, health 2 gives round(1.33) = 1,
        // and health 1 gives round(2.67) = 3. The clamp stops the index from reaching the array
        // length.
        int i = Mathf.RoundToInt(healthSprites.Length * (1 - t));
        if (i > healthSprites.Length - 1)
        {
            i = healthSprites.Length - 1;
        }
        theRenderer.sprite = healthSprites[i];
    }
}
