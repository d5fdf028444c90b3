/*
 * Block returns one shared instance whose Dispose is empty, so using-blocks around samples do
 * nothing.
 */
using UnityEngine;

public class Benchmark : System.IDisposable
{
    public static Benchmark Instance = new Benchmark();

    public Benchmark()
    {
    }

    public static System.IDisposable Block(string SampleName)
    {
        return Instance;
    }

    public void Dispose()
    {
    }
}
