/*
 * Serializable settings for daily dungeon levels. MyColor stores a colour as four public floats so
 * it can be XML-serialized, and converts to and from Unity's Color. EnviroEffectSettings
 * configures a level's environment effect, and DailyDungeonEditorLevelSet groups a dated set of
 * levels with their scaling multipliers and per-level lists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml.Serialization;

[Serializable]
[XmlTypeAttribute]
public struct MyColor
{
    public float r, g, b, a;

    public MyColor(float _r, float _g, float _b, float _a)
    {
        r = _r;
        g = _g;
        b = _b;
        a = _a;
    }

    public Color ToColor() {
        return new Color(r, g, b, a);
    }

    /// <summary>
    /// This mutates the struct it is called on. When it is called through a copy, such as a
    /// property that returns a MyColor, only the copy changes.
    /// </summary>
    public void FromColor(Color col) {
        this.r = col.r;
        this.g = col.g;
        this.b = col.b;
        this.a = col.a;
    }
}

[Serializable]
public class EnviroEffectSettings {
    public bool useEnviroEffect;
    public EnviroEffectType type;
    [Tooltip("Time In Seconds For Increment")]
    public float incrementSpeed = 1.0f;
    public float increment = 0.5f;
    [Tooltip("% Chance to spawn the prefab like the Sandstorm Etc..")]
    public float prefabSpawnChance = 5.0f;

    /// <summary>
    /// Both HUD colours default to opaque blue (0, 0, 1, 1), so the start and end colours stay the
    /// same until they are edited.
    /// </summary>
    public MyColor hudColorStart = new MyColor(0, 0, 1, 1);
    public MyColor hudColorEnd = new MyColor(0, 0, 1, 1);

    public float damageAtMax = 10.0f;
}

[Serializable]
public class DailyDungeonEditorLevelSet
{
    public string levelSetDescription;
    public E.Months month;
    public int day = 1;
    public int year = 2016;

    public int minLevel;
    public int maxLevel;

    public int levels = 5;
    public int waves = 7;
    public int baseDistance = 5;
    public float spawnRateModifier = 0.03f;
    public float distanceModifier = 0.2f;
    public float goldMultiple = 1.0f;
    public float xpMultiple = 1.0f;

    public float enemyDamageMultiple = 1.0f;
    public float enemyHPMultiple = 1.0f;
    public int enemyLevelModifier = 1;
    public float levelSetDifficultyModifier = 2.0f;

    public int currLevelSet = 1;
    public int baseSpawnRate = 3;
    public List<List<WaveEditor>> waveStats;
    public List<int> levelNumber;
    public List<bool> levelEnabled;
    public List<bool> wavesEnabled;
    public List<E.LevelEnviro> LevelEnviros;

    public List<bool> levelEnviroEffectsEnabled;
    public List<EnviroEffectSettings> levelEnviroEffects;

    /// <summary>
    /// Stays null unless it is assigned, so readers must check it before indexing.
    /// </summary>
    public ModeRules[] gameModeRules;
}
