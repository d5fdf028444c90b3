/*
 * Editor data for dungeon waves. Each WaveEditor keeps two lists of WaveStatEditor entries, one
 * for spawned waves and one for static enemies, and they grow and shrink only at their ends. A new
 * WaveEditor already holds one default wave entry and two static entries preset to Bush.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[Serializable]
public class WaveStatEditor
{
    public E.WaveType type;
    public E.Boss bossType;
    public E.Enemies enemyType;
    public E.StaticEnemies staticType;
    public E.Misc miscType;
    public int spawnChance;
    public int spawnCount;
    /// <summary>
    /// The level range defaults to 1 to 1, both in these initializers and again in the constructor.
    /// </summary>
    public int minLevel = 1;
    public int maxLevel = 1;
    public WaveStatEditor()
    {
        this.minLevel = 1;
        this.maxLevel = 1;
        this.type = E.WaveType.None;
        this.bossType = E.Boss.None;
        this.enemyType = E.Enemies.None;
        this.staticType = E.StaticEnemies.None;
        this.miscType = E.Misc.None;
    }
}

[Serializable]
public class WaveEditor
{
    public int levelNumber;
    public float distance;
    public float spawnRate;
    public List<WaveStatEditor> waveStats;
    public List<WaveStatEditor> staticStats;

    public WaveEditor()
    {
        waveStats = new List<WaveStatEditor>();
        staticStats = new List<WaveStatEditor>();
        waveStats.Add(new WaveStatEditor());
        // The two static entries are separate objects, so editing one Bush entry leaves the other
        // unchanged.
        WaveStatEditor sbush = new WaveStatEditor();
        sbush.type = E.WaveType.StaticEnemy;
        sbush.staticType = E.StaticEnemies.Bush;
        staticStats.Add(sbush);
        WaveStatEditor sbush2 = new WaveStatEditor();
        sbush2.type = E.WaveType.StaticEnemy;
        sbush2.staticType = E.StaticEnemies.Bush;
        staticStats.Add(sbush2);
    }

    public void AddStatic()
    {
        // Uses the same Bush preset as the constructor, so added static entries start out the same
        // as the initial ones.
        WaveStatEditor sbush = new WaveStatEditor();
        sbush.type = E.WaveType.StaticEnemy;
        sbush.staticType = E.StaticEnemies.Bush;
        this.staticStats.Add(sbush);
    }

    public void RemoveStatic()
    {
        // Without this guard, an empty list would make RemoveAt(-1) throw, so removing from an
        // empty list does nothing.
        if (this.staticStats.Count == 0) return;
        this.staticStats.RemoveAt(this.staticStats.Count - 1);
    }

    public void AddWave()
    {
        this.waveStats.Add(new WaveStatEditor());
    }

    public void RemoveWave()
    {
        if (this.waveStats.Count == 0) return;
        this.waveStats.RemoveAt(this.waveStats.Count - 1);
    }
}
