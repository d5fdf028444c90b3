/// <summary>
/// The waves LevelData's levels run, indexed by the ids in LevelDef.waveIDs: 0 is a gap, 1-6 the
/// area bosses, 9 the end of a level, 31 and 32 pickup waves, the rest enemy waves of one area each.
/// Enemy ids are BattleObjectData ids.
/// </summary>
public class WaveData
{
    public WaveDef[] waveData = new WaveDef[103];

    // Per area (0 Goblin Hills, 1 Dark Forest, 2 Gloom Caverns, 3 Deadly Marsh, 4 Castle,
    // 5 Dark Castle): its enemies, the rare enemy last, and its props.
    static int[][] areaEnemies = new int[][] {
        new int[] { 2, 3, 4, 5, 26 },
        new int[] { 3, 6, 7, 8, 9, 27 },
        new int[] { 10, 11, 12, 40, 41, 42, 28 },
        new int[] { 4, 12, 13, 41, 29 },
        new int[] { 14, 15, 16, 18, 30 },
        new int[] { 16, 17, 18, 19, 39 } };
    static int[][] areaStatics = new int[][] {
        new int[] { 0, 1 },
        new int[] { 44, 48 },
        new int[] { 45, 43 },
        new int[] { 47, 51 },
        new int[] { 46, 50, 49 },
        new int[] { 52, 50 } };
    static int[][] areaWaves = new int[][] {
        new int[] { 10, 11, 12, 13, 33, 35, 74, 75, 76, 77, 78, 79 },
        new int[] { 14, 15, 16, 17, 38, 40, 41, 53, 54, 55, 56, 82, 83, 84, 85, 86, 87, 88 },
        new int[] { 18, 19, 20, 21, 42, 43, 44, 45, 46, 57, 58, 59, 60, 61, 62, 63, 64, 89, 90, 91, 92, 93, 94, 95 },
        new int[] { 22, 23, 24, 25, 47, 48, 49, 50, 51, 96, 97, 98, 99, 100, 101, 102 },
        new int[] { 26, 27, 28, 29, 69, 70, 71, 72 },
        new int[] { 30, 80, 81 } };

    public WaveData()
    {
        waveData[0] = new WaveDef();
        waveData[0].SetSpawnControl(10, 100);

        int[] bosses = new int[] { 20, 21, 22, 23, 24, 25 };
        for (int i = 0; i < bosses.Length; i++)
        {
            WaveDef boss = new WaveDef();
            boss.SetSpawnControl(20, 1, .25f, 2f);
            boss.spawnIDS = new int[] { bosses[i] };
            boss.spawnMinLevel = new int[] { 1 + i * 10 };
            boss.spawnMaxLevel = new int[] { 1 + i * 10 };
            boss.isBossWave = true;
            waveData[i + 1] = boss;
        }

        waveData[9] = new WaveDef();
        waveData[9].SetSpawnControl(20, 500);
        waveData[9].isEndWave = true;

        // Pickups: a gold or XP pouch, and a bronze or silver chest.
        waveData[31] = new WaveDef();
        waveData[31].SetSpawnControl(8, 100);
        waveData[31].staticIDS = new int[] { -1, 31, 33 };
        waveData[31].staticChances = new int[] { 1, 1, 1 };
        waveData[31].staticSpawnDetails = new float[] { 2, 2, 1 };
        waveData[32] = new WaveDef();
        waveData[32].SetSpawnControl(8, 100);
        waveData[32].staticIDS = new int[] { -1, 35, 36 };
        waveData[32].staticChances = new int[] { 2, 2, 1 };
        waveData[32].staticSpawnDetails = new float[] { 1, 0, 1 };

        for (int area = 0; area < areaWaves.Length; area++)
        {
            for (int i = 0; i < areaWaves[area].Length; i++)
            {
                waveData[areaWaves[area][i]] = EnemyWave(areaWaves[area][i], area);
            }
        }

        for (int i = 0; i < waveData.Length; i++)
        {
            if (waveData[i] != null)
                waveData[i].id = i;
        }
    }

    /// <summary>
    /// A wave of the area's enemies (the rare one seldom) among its props. The id varies the mix,
    /// the length and the pace; later areas spawn stronger enemies.
    /// </summary>
    WaveDef EnemyWave(int id, int area)
    {
        WaveDef wave = new WaveDef();
        int[] enemies = areaEnemies[area];
        wave.SetSpawnControl(30 + (id % 4) * 10, 2f - (id % 3) * 0.5f, .25f, 2f);
        wave.spawnIDS = enemies;
        wave.spawnChances = new int[enemies.Length];
        wave.spawnMinLevel = new int[enemies.Length];
        wave.spawnMaxLevel = new int[enemies.Length];
        for (int i = 0; i < enemies.Length; i++)
        {
            wave.spawnChances[i] = i == enemies.Length - 1 ? 1 : 10 + ((id + i) % 3) * 5;
            wave.spawnMinLevel[i] = 1 + area * 10;
            wave.spawnMaxLevel[i] = 5 + area * 10;
        }
        wave.spawnCounts = new int[] { 1, 1 + id % 3 };

        int[] statics = areaStatics[area];
        wave.staticIDS = new int[statics.Length + 1];
        wave.staticChances = new int[statics.Length + 1];
        wave.staticIDS[0] = -1;
        wave.staticChances[0] = 2;
        for (int i = 0; i < statics.Length; i++)
        {
            wave.staticIDS[i + 1] = statics[i];
            wave.staticChances[i + 1] = 1;
        }
        wave.staticSpawnDetails = new float[] { 3, 2, 1 };
        return wave;
    }
}
