using System.Collections.Generic;
using Xunit;

// The ids one data table names must exist in the table they point at.
public class DataTablesTests
{
    [Fact]
    public void EveryModePaysItsOwnExistingPrizes()
    {
        PrizeDef[] prizes = new PrizeData().data;
        HashSet<int> paid = new HashSet<int>();
        foreach (GameModeDef mode in new GameModeData().gameModeData)
        {
            foreach (int prize in new int[] { mode.finishPrizeID, mode.masteredPrizeID })
            {
                if (prize == -1)
                    continue;
                Assert.NotNull(prizes[prize]);
                // A prize is paid once, so two modes naming it leave one of them paying nothing.
                Assert.True(paid.Add(prize), "mode " + mode.id + " shares prize " + prize);
            }
        }
    }

    [Fact]
    public void LevelsModesAndWavesNameExistingEntries()
    {
        LevelDef[] levels = new LevelData().levelData;
        WaveDef[] waves = new WaveData().waveData;
        EventData events = new EventData();
        foreach (GameModeDef mode in new GameModeData().gameModeData)
        {
            foreach (int level in mode.levelIds)
                Assert.InRange(level, 0, levels.Length - 1);
        }
        foreach (LevelDef level in levels)
        {
            foreach (int wave in level.waveIDs)
                Assert.NotNull(waves[wave]);
            foreach (EventTrigger trigger in level.eventTriggers)
            {
                EventDef ev = events.eventData[trigger.eventId];
                Assert.True(ev.dialogId < new DialogData().data.Length);
            }
        }
    }

    [Fact]
    public void DailyLoginAndDungeonPrizesCanBeWonAgain()
    {
        PrizeDef[] prizes = new PrizeData().data;
        for (int id = 250; id <= 280; id++)
        {
            if (id > 254 && id < 260)
                continue;
            Assert.True(prizes[id].awardedMultipleTimes, "prize " + id);
        }
    }

    [Fact]
    public void PrizesGrantKeyItemsAndUnlocksThatExist()
    {
        int keyItems = new KeyItemData().keyItemData.Length;
        int unlocks = new SpecialUnlockData().data.Length;
        foreach (PrizeDef prize in new PrizeData().data)
        {
            if (prize == null)
                continue;
            if (prize.prizeType == PrizeTypes.KeyItem)
                Assert.InRange((int)prize.prizeValue, 0, keyItems - 1);
            if (prize.prizeType == PrizeTypes.SpecialUnlock)
                Assert.InRange((int)prize.prizeValue, 0, unlocks - 1);
        }
    }
}
