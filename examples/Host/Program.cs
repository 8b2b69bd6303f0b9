// The game's start: the host does the engine's part. It starts at scene 0 (or the build index
// given), reads one command a line from stdin, prints every scene load and reported exception,
// and ends at the end of input or when the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Engine.SceneLoaded = index => Console.WriteLine("scene " + index + " loaded");
        Scenes.Boot(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try { Console.Write(Commands.Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        if (Application.quitRequested) Console.WriteLine("the game quit");
        return 0;
    }
}
