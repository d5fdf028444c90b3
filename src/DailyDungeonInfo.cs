/*
 * Stores a daily dungeon's progress: distance covered, prizes awarded and the exit time as text,
 * which is parsed back to time the next run.
 */
using UnityEngine;
using System;

[Serializable]
public class DailyDungeonInfo {

    public float AccumulatedDistance;
    public int AwardedPrizes;
    public string LastDungeonExitTime;
    

    public DailyDungeonInfo() {

    }
    
    public void SetLastExitTime(DateTime Time) {
        this.LastDungeonExitTime = Time.ToString();
    }

    public void Reset() {
        AwardedPrizes = 0;
        AccumulatedDistance = 0.0f;
        LastDungeonExitTime = string.Empty;
    }

    public int GetSecondsTillNextRun() {
        int SecondsUntilNextRun = 0;
        DateTime LastExitTime;
        if(DateTime.TryParse(LastDungeonExitTime, out LastExitTime)) {

            // The difference is positive only while the stored time is still ahead of now, and the
            // clamp turns a passed time into 0. A string that won't parse, such as the empty one
            // left by Reset, skips this and also returns 0.
            SecondsUntilNextRun = (int)(LastExitTime - DateTime.Now).TotalSeconds;
            SecondsUntilNextRun = Mathf.Max(0, SecondsUntilNextRun);
        }

        return SecondsUntilNextRun;
    }
}
