/*
 * Plays a 2D sound once, after startTime seconds of game-clock time have passed since Start.
 */
using UnityEngine;

public class PlaySoundDelayed : MonoBehaviour {

    public E.SoundList sound;
    public float volume = 1.0f;
    public float startTime = 1.0f;
    private bool hasPlayed;
    private float timer;

    private void Start()
    {
        timer = 0;
        hasPlayed = false;
    }

    private void Update()
    {
        if (!hasPlayed)
        {
            timer = timer + Game.Clock.deltaTime;
            // The check is strictly greater, so a startTime of 0 still waits for a nonzero delta.
            // hasPlayed stops any further plays.
            if (timer > startTime)
            {
                hasPlayed = true;
                Game.SoundM.Play2DSound(sound, volume, 1.0f);
            }
        }
    }
}
