/*
 * When the object wakes, plays a platform-specific intro movie full screen on Android or iOS; on
 * any other platform nothing plays.
 */
using UnityEngine;

public class PlayMovie2 : MonoBehaviour 
{
    private void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // CancelOnInput lets input end the movie early, and black fills any area the video
            // does not cover.
            Handheld.PlayFullScreenMovie("tinyintro_android.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Handheld.PlayFullScreenMovie("tinyintro_apple.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
    }
}
