// The host that starts the game: it plays the Unity player's part, loading Cover and then running
// one typed command a line from standard input (see the README).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Host.Do(line);
        }
    }
}
