using UnityEngine;
using System;

/// <summary>
/// One screen of an Enviro: a background plane (_BackgroundMR) the world scrolls down, with its
/// decorations. Its kind and id come from its name, "Loop_2" or "Event_4" (SectionType_id). An
/// event section fires its event (eventType, set when it is rolled) as it comes onto the screen.
/// </summary>
public class EnviroSection : MonoBehaviour
{
    [Serializable]
    public class Settings
    {
        public SectionType type;
    }

    public Settings settings = new Settings();
    public int id;
    [NonSerialized]
    public EnviroEventType eventType;

    public MeshRenderer _BackgroundMR;
    [NonSerialized]
    public Transform _Transform;
    // The section's markers for events (index 0 right, 1 left); empty when it has none.
    public Transform[] _StartPositions;
    public Transform[] _EndPositions;
    // The section's breakables, or null when it has none.
    [NonSerialized]
    public ClickBreakable[] _Breakables;

    EnviroAnimSprite[] animSprites;
    bool eventFired;

    public Bounds bounds { get { return _BackgroundMR.bounds; } }

    public void Init()
    {
        _Transform = transform;
        // The background plane faces the camera, so the section's back is down the screen.
        _Transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);

        string[] parts = name.Split('_');
        settings.type = (SectionType)Enum.Parse(typeof(SectionType), parts[0]);
        id = int.Parse(parts[1]);

        animSprites = GetComponentsInChildren<EnviroAnimSprite>(true);
        ClickBreakable[] breakables = GetComponentsInChildren<ClickBreakable>(true);
        _Breakables = breakables.Length > 0 ? breakables : null;
    }

    public void Active(bool active)
    {
        gameObject.SetActive(active);
        if (active)
            eventFired = false;
    }

    /// <summary>
    /// Starts the section's sprite animations in the FX manager's slot (AnimationType).
    /// </summary>
    public void EnableAnimations(int slot)
    {
        FXManager.FXStartSectionSprites(slot, animSprites);
    }

    public void UpdateSection()
    {
        if (settings.type == SectionType.Event && !eventFired && bounds.min.y < Game.maxY)
        {
            eventFired = true;
            Game.Instance.FireEnviroEvent(eventType);
        }
    }
}
