using UnityEngine;

public class NGUIScrollingLabel : MonoBehaviour
{
    private float timer;            //internal timer
    private float speed;            //speed the damage lable scrolls at
    private float force;            //force variable to ease speed per time
    private float lifeTime;         //lifetime the label is active
    private float fadeBuffer;       //how far through the lifetime does the label start to fade

    private UILabel label;          //label itself

    private void Awake()
    {
        label = transform.Find("label").GetComponent<UILabel>();
    }

    private void Start()
    {
        timer = 0.0f;
        speed = 0.5f;
        force = 1;
        lifeTime = 0.8f;
        fadeBuffer = 0.4f;
        transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }

    private void Update()
    {
        //tick timer
        timer = timer + Game.Clock.deltaTime;
        // force drops 2 per second: 0 at 0.5s and -0.6 at 0.8s. The label rises about 0.125 units,
        // then drifts back before it is destroyed.
        force = force - Game.Clock.deltaTime * 2.0f;

        //move number up
        transform.Translate(new Vector2(0, speed * force * Game.Clock.deltaTime));

        //destroy number at lifetime
        if (timer > lifeTime)
        {
            // Lifetime is 0.8 seconds of game clock, counted from Start.
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// parms are [0] text, lowercased, [1] a Color, and an optional [2] boxed int added to the font
    /// size. The array needs at least two entries.
    /// </summary>
    public void SetContents (object[] parms)
    {
        if (parms[0] != null)
        {
            label.text = parms[0].ToString().ToLower();
        }

        if (parms[1] != null)
        {
            label.color = (Color)parms[1];
        }

        if (parms.Length > 2)
        {
            label.fontSize = label.fontSize + (int)parms[2];
        }
    }
}
