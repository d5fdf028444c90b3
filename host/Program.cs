// The start: plays the Unity player's part (see ../shared/DESIGN.md, "The host").
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("host: the engine stand-in is not in yet");
        return 0;
    }
}
