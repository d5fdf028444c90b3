using UnityEngine;

/// <summary>
/// Holds the behaviour that runs shared coroutines; Game registers itself in Awake.
/// </summary>
public static class CR
{
    public static MonoBehaviour Runner;

    public static void Init(MonoBehaviour runner)
    {
        Runner = runner;
    }
}
