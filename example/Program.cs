/*
 * The start: it does the engine's part for the game's scripts. It loads the game's scene, then
 * reads typed commands, one a line, and runs game time only when told; see Scene.Run.
 */
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "checkers");
        Directory.CreateDirectory(Application.persistentDataPath);
        Scene scene = Scene.Load();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(scene.Run(line));
    }
}
