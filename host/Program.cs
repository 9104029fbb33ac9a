using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The start: plays Unity's part. Loads MainEscena, then reads the player's actions from
/// standard input, one a line, and prints what the screen shows after each.</summary>
public static class Program
{
    public static string SaveFolder =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bruja");

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Directory.CreateDirectory(SaveFolder);
        Application.persistentDataPath = SaveFolder;
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene("MainEscena");
        Player.Frames(1);
        Console.WriteLine(Player.Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Player.Run(line)) Console.WriteLine("(nothing to tap: " + line.Trim() + ")");
            if (!quit) Console.WriteLine(Player.Screen());
        }
    }
}
