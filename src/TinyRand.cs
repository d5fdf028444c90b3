/*
 * Static helpers for weighted index picks and coin flips, both using Unity's random generator.
 */
using UnityEngine;
using System;

public static class TinyRand
{
    // --------------------------------------------------------------------------------------------------------------------
    public static int Weights(int[] chances)
    {
        int current = 0;
        int sum = 0;

        for (int j = 0; j < chances.Length; j++)
            sum += chances[j];

        // The roll lies in [0, sum), and the first index whose running total exceeds it is
        // returned; with weights {1, 3}, roll 0 gives 0 and rolls 1–3 give 1.
        int roll = UnityEngine.Random.Range(0, sum);

        for (int i = 0; i < chances.Length; i++)
        {
            current += chances[i];
            if (roll < current)
                return i;
        }

        // Reached only for an empty array or all-zero weights, where no running total exceeds the
        // roll.
        return 0;
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static bool Bool()
    {
        // The integer upper bound is exclusive, so the roll is 0 or 1 and true comes up half the
        // time.
        return UnityEngine.Random.Range(0, 2) == 0;
    }
}
