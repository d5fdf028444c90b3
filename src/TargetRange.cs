using UnityEngine;

/// <summary>
/// The target range minigame in enviro_7: for its time, one of its targets (children target0,
/// target1, ...) pops up at a time; tapping it while it is up scores kPointsPerHit (the archery
/// node's prizes and consolation tiers count in hundreds and thousands). At the end the run stops,
/// finished.
/// </summary>
public class TargetRange : MonoBehaviour
{
    const float kGameTime = 30f;
    const float kTargetUpTime = 1.5f;
    const float kHitRadius = 0.5f;
    const int kPointsPerHit = 100;

    public float timeLeft;
    Transform[] targets;
    Transform upTarget;
    float upTime;
    bool playing;

    void Awake()
    {
        targets = new Transform[transform.childCount];
        for (int i = 0; i < targets.Length; i++)
            targets[i] = transform.Find("target" + i);
    }

    public void RestartGame()
    {
        timeLeft = kGameTime;
        upTarget = null;
        upTime = 0;
        playing = true;
        for (int i = 0; i < targets.Length; i++)
            targets[i].gameObject.SetActive(false);
    }

    void Update()
    {
        if (!playing || Game.Clock.isPaused || !Game.PlayerM.isAlive)
            return;

        float dt = Game.Clock.deltaTime;
        timeLeft -= dt;
        upTime -= dt;

        if (upTarget != null && Input.GetMouseButtonDown(0))
        {
            Vector3 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            tap.z = upTarget.position.z;
            if (Vector3.Distance(tap, upTarget.position) <= kHitRadius)
            {
                Game.PlayerM.AddScore(kPointsPerHit);
                Game.UI.CreateScrollLabel(upTarget.position, "+" + kPointsPerHit, Color.white);
                upTime = 0;
            }
        }

        if (upTime <= 0)
        {
            if (upTarget != null)
                upTarget.gameObject.SetActive(false);
            upTarget = targets[Random.Range(0, targets.Length)];
            upTarget.gameObject.SetActive(true);
            upTime = kTargetUpTime;
        }

        if (timeLeft <= 0)
        {
            playing = false;
            upTarget.gameObject.SetActive(false);
            Game.MiniGameTimer();
            Game.StopGame(true, Game.ActiveGameMode.finishStatus);
        }
    }
}
