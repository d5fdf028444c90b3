/*
 * Shows a fill sprite and a "life/max" label for a health value, using named children found in
 * Awake.
 */
using UnityEngine;

public class HPBar : MonoBehaviour
{
    private UISprite spriteFill;

	private UILabel labelLife;

    private GameObject followObj;

    private void Awake()
    {
        spriteFill = transform.Find("spriteFill").GetComponent<UISprite>();
        labelLife = transform.Find("labelLife").GetComponent<UILabel>();
    }

    private void Update()
    {
        if (followObj != null)
        {
        }
    }

    public void SetContents (float life, float maxlife, GameObject target = null)
    {
        // The follow target is set once. Later non-null target arguments are ignored.
        if (followObj == null && target != null)
        {
            followObj = target;
        }
        // Fill is life over maxlife, so 30 and 120 give 0.25. A maxlife of zero yields float
        // infinity or NaN rather than an exception.
        spriteFill.fillAmount = life / maxlife;
        labelLife.text = life.ToString() + "/" + maxlife.ToString();
    }
    
}
