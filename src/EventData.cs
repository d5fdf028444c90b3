/// <summary>
/// The timed level events, indexed by the ids LevelData's event triggers name.
/// </summary>
public class EventData
{
    public EventDef[] eventData = new EventDef[25];

    public EventData()
    {
        eventData[0] = new EventDef(0, EnviroEventType.None, 0);
        eventData[1] = new EventDef(1, EnviroEventType.None, 1);
        eventData[2] = new EventDef(2, EnviroEventType.HeadsPoppingOutOfPuddles);
        eventData[3] = new EventDef(3, EnviroEventType.BabyBatSpawning);
        eventData[4] = new EventDef(4, EnviroEventType.KnightsComingAlive);
        eventData[5] = new EventDef(5, EnviroEventType.MiniBossGargoyle);
        eventData[6] = new EventDef(6, EnviroEventType.GlobeFallRollToPlayerTapToDestroy);
        eventData[7] = new EventDef(7, EnviroEventType.RabbitsFollowDash);
        eventData[8] = new EventDef(8, EnviroEventType.BirdsFlyingAbove);
        eventData[9] = new EventDef(9, EnviroEventType.None, 2);
        eventData[10] = new EventDef(10, EnviroEventType.BirdsFlyingAbove);
        eventData[11] = new EventDef(11, EnviroEventType.FishJumpingOutOfWaterOverPath);
        eventData[12] = new EventDef(12, EnviroEventType.None, 3);
        eventData[13] = new EventDef(13, EnviroEventType.SpawnItem);
        eventData[14] = new EventDef(14, EnviroEventType.RabbitsFollowDash);
        eventData[15] = new EventDef(15, EnviroEventType.SpawnItem);
        eventData[16] = new EventDef(16, EnviroEventType.EnemySpawn);
        eventData[17] = new EventDef(17, EnviroEventType.BugsFlyingAround);
        eventData[18] = new EventDef(18, EnviroEventType.OozeSpawnEvent);
        eventData[19] = new EventDef(19, EnviroEventType.EnemySpawn);
        eventData[20] = new EventDef(20, EnviroEventType.OozeSpawnEvent);
        eventData[21] = new EventDef(21, EnviroEventType.BugsFlyingAround);
        eventData[22] = new EventDef(22, EnviroEventType.None, 4);
        eventData[23] = new EventDef(23, EnviroEventType.SpawnItem);
        eventData[24] = new EventDef(24, EnviroEventType.OozeSpawnEvent);
    }
}
