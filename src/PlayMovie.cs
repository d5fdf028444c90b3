/*
 * Begins loading a scene additively in Awake, then plays the intro movie full screen in Start and
 * destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayMovie : MonoBehaviour
{
    public string SceneToLoad = "sceneGame";
    public bool LoadSelectedScene = true;
    bool _Done;

    private void Awake()
    {
        // Additive mode keeps the current scene loaded alongside the new one instead of replacing
        // it.
        SceneManager.LoadSceneAsync(SceneToLoad, LoadSceneMode.Additive);
    }

    private void Start()
    {
        Handheld.PlayFullScreenMovie("tinyintro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        Destroy(gameObject);
    }

    [ContextMenu("Play")]
    private void Play()
    {
    }
}
