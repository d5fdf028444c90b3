using UnityEngine;

/// <summary>
/// Music and 2D sound effects, on two AudioSources of the "Sounds" object. Clips load from
/// Resources: the music files MusicData names, sound effects from Sounds/&lt;name&gt;. The player's
/// Music and Sound options mute them.
/// </summary>
public class SoundManager
{
    AudioSource music;
    AudioSource effects;
    AudioClip nextTrack;
    float fadeTime;

    public void Init(GameObject parent)
    {
        music = parent.AddComponent<AudioSource>();
        music.loop = true;
        music.volume = 0f;
        effects = parent.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Fades the playing track out over fadeTime seconds, then the new one in.
    /// </summary>
    public void SetMusicTrackFaded(E.MusicList track, float fadeTime)
    {
        nextTrack = Resources.Load<AudioClip>(Game.Data.music.data[(int)track]);
        this.fadeTime = fadeTime;
    }

    public void Tick()
    {
        music.mute = !Game.PlayerM.GetSettingsValue(E.MoreOptions.Music);
        float step = fadeTime > 0f ? Time.unscaledDeltaTime / fadeTime : 1f;
        if (nextTrack != null)
        {
            music.volume = music.clip == null ? 0f : Mathf.Max(0f, music.volume - step);
            if (music.volume <= 0f)
            {
                music.clip = nextTrack;
                nextTrack = null;
                music.Play();
            }
        }
        else if (music.clip != null)
        {
            music.volume = Mathf.Min(1f, music.volume + step);
        }
    }

    public void Play2DSound(E.SoundList sound, float volume = 1f, float pitch = 1f)
    {
        if (!Game.PlayerM.GetSettingsValue(E.MoreOptions.Sound))
            return;
        effects.pitch = pitch;
        effects.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + sound), volume);
    }
}
