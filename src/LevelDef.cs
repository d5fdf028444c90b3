/// <summary>
/// One level: the waves it runs (WaveData ids, 0 is a gap), its scenery, music and boss.
/// </summary>
public class LevelDef
{
    public int id;
    public string name = string.Empty;
    public int[] waveIDs = new int[0];
    // Index into waveIDs that a looping level returns to.
    public int loopWaveIndex;

    public string bossIcon = string.Empty;
    public int bossIconHits = 1;
    public int[] ratingTimes = new int[4];
    public EventTrigger[] eventTriggers = new EventTrigger[0];

    public int enviroPrefabIndex;
    public int charScreenIconID;
    public E.MusicList musicTrack = E.MusicList.Adv1;
    public bool isSpecial;
    public bool ignoreStartSection;

    // DropTables ids rolled on every kill in the level.
    public int[] lootTableIds = new int[] { 4 };
    // Metres from the level's start to its end, set when the level is laid out.
    public float totalDistance;

    // Daily dungeon levels only.
    public int dailyDungeonLev;
    public bool lastLevOfSet;
    public EnviroEffectSettings enviroEffectSettings;
}
