/// <summary>
/// One wave of a level: it lasts spawnDistance metres and spawns one of spawnIDS (weighted by
/// spawnChances, spawnCounts[0] to spawnCounts[1] at a time) every spawnRate metres. Static objects (staticIDS, weighted by staticChances; -1 places nothing) are
/// laid out by staticSpawnDetails {count, spacing, rows}. Enemy levels run spawnMinLevel..spawnMaxLevel.
/// </summary>
public class WaveDef
{
    public int id;

    public int[] spawnIDS = new int[] { -1 };
    public int[] spawnChances = new int[] { 1 };
    public int[] spawnCounts = new int[] { 1, 1 };
    public int[] spawnMinLevel = new int[] { 1 };
    public int[] spawnMaxLevel = new int[] { 1 };

    public int[] staticIDS = new int[] { -1 };
    public int[] staticChances = new int[] { 1 };
    public float[] staticSpawnDetails = new float[] { 0, 0, 0 };

    public bool isBossWave;
    public bool isEndWave;

    // Daily dungeon wave kinds (DailyDungeonDef).
    public bool isBossWaveDD;
    public bool isEndWaveDD;
    public bool isBufferWaveDD;

    float spawnDistance;
    float spawnRate;

    /// <summary>
    /// The rate is kept within rateMin..rateMax.
    /// </summary>
    public void SetSpawnControl(float _distance, float _rate, float _rateMin = 0f, float _rateMax = float.MaxValue)
    {
        spawnDistance = _distance;
        spawnRate = UnityEngine.Mathf.Clamp(_rate, _rateMin, _rateMax);
    }

    public float GetDistance()
    {
        return spawnDistance;
    }

    public float GetRate()
    {
        return spawnRate;
    }
}
