using UnityEngine;
using System;

public class DailyDungeonShop {

    public int[] itemIds;
    public int buyState;
    public int refillState;

    public DailyDungeonShop() {

    }

    public void Reset() {
        buyState = -1;
        refillState = -1;

        // One random id is drawn from each of four pools: buy, refill, speed, dodge.
        int[] buyArray = new int[]{ 55, 56, 57 };
        int[] refillArray = new int[] { 52, 53, 54 };
        int[] speedArray = { 49, 50, 51, 67 }; // all maps
        int[] dodgeArray = new int[] { 58, 59, 60, 68 }; // non-real

        // Game.DailyDungeon.curLevelDef must be set before Reset.
        EnviroEffectSettings enviroEffectSettings = Game.DailyDungeon.curLevelDef.enviroEffectSettings;
        if (enviroEffectSettings != null && enviroEffectSettings.useEnviroEffect)
        {   // we need to use different items based on this enviroeffect
            switch (enviroEffectSettings.type)
            {
                case EnviroEffectType.Freeze:
                    // The first Freeze visit offers only the tutorial items and sets the flag, so
                    // later resets draw from the wider pools.
                    if (Game.LevelM.playerHasSeenHubFreeze)
                    {
                        speedArray = new int[]{ 49, 50, 51, 64 };
                        dodgeArray = new int []{ 58, 59, 60, 65 };
                    }
                    else
                    {
                        // first time, make these the possible ones,
                        speedArray = new int[] { 64 }; // tutorial item
                        dodgeArray = new int[] { 65 }; // tutorial item
                        Game.LevelM.playerHasSeenHubFreeze = true;
                    }
                    break;
                case EnviroEffectType.Dehydrate:
                    dodgeArray = new int[] { 58, 59, 60, 62 }; // allow wet skin for dodge
                    break;
                case EnviroEffectType.Fogged:
                    speedArray = new int[] { 75 }; // new four leaf clover for fogged map
                    dodgeArray = new int[] { 76 }; // new rainbow for fog map
                    break;
            }
        }

        // The int overload of Random.Range excludes its maximum, so every index of each array can
        // be drawn.
        this.itemIds = new int[] { buyArray[UnityEngine.Random.Range(0, buyArray.Length)], refillArray[UnityEngine.Random.Range(0, refillArray.Length)], speedArray[UnityEngine.Random.Range(0, speedArray.Length)], dodgeArray[UnityEngine.Random.Range(0, dodgeArray.Length)] };
    }
}
