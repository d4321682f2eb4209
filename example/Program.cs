using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Starts the game, then runs one command a line from standard input until its end or until the
    /// game quits.
    /// </summary>
    public static void Main()
    {
        GameHost.Boot();

        string _line;
        while (!Engine.quitRequested && (_line = Console.ReadLine()) != null)
        {
            Console.Write(GameHost.Run(_line));
        }
    }
}
