using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.XR;

/// <summary>
/// The start. Plays the engine's part: opens the main menu, then reads the player's input from
/// standard input, one command a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Start(args);
        Console.WriteLine("Main menu. Commands: see README.");
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }

    /// <summary>
    /// Reads the flags and opens the main menu.
    /// </summary>
    public static void Start(string[] args)
    {
        XRSettings.enabled = args.Contains("--vr");
        Scenes.Environment = args.Contains("--oculus") ? VREnvironment.Oculus : VREnvironment.Valve;
        // Every work card not named here is in order
        int faulty = Array.IndexOf(args, "--faulty");
        Scenes.Faulty = faulty < 0 ? new HashSet<WorkCardType>() : args[faulty + 1].Split(',').Select(Enum.Parse<WorkCardType>).ToHashSet();
        Engine.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene("MainMenu");
    }
}
