using UnityEngine;

/// <summary>
/// An effect (Prefabs/FX/fxName) and a sound a projectile makes where it hits.
/// </summary>
public class CreateFX
{
    public string fxName;
    public E.SoundList sound;

    public CreateFX(string _fxName, E.SoundList _sound)
    {
        fxName = _fxName;
        sound = _sound;
    }

    public void Create(Vector3 pos)
    {
        Game.AddEffectPrefabToDic(fxName);
        GameObject fx = Game.GetEffect(fxName, pos, Quaternion.identity);
        if (fx != null)
            Game.TimedEffectPoolDestroy(fx, 1f);
        if (sound != E.SoundList.Default)
            Game.SoundM.Play2DSound(sound, 1f, 1f);
    }
}
