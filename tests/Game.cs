using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Valve.VR;
using Xunit;

// One engine for all: the tests take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh as the example does and plays a player's commands, keeping what
/// the console showed.
/// </summary>
public static class Game
{
    // The menu, then the Drifting mine
    public static string Mine(params string[] args)
    {
        Start(args);
        return Run("click MainMenu OpenDrifting");
    }

    public static void Start(params string[] args)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        foreach (SteamVR_Input_Sources hand in new[] { SteamVR_Input_Sources.LeftHand, SteamVR_Input_Sources.RightHand })
        {
            Array.ForEach(new[] { "GrabGrip", "GrabPinch", "Pad", "MenuButton", "TouchpadTouch" }, action => SteamVR_Input.Set(action, hand, null));
        }
        Program.Start(args);
    }

    public static string Run(params string[] commands)
    {
        StringWriter shown = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(shown);
        Array.ForEach(commands, command => Commands.Run(command));
        Console.SetOut(console);
        return shown.ToString();
    }

    public static int Count(string shown, string line)
    {
        return shown.Split('\n').Count(l => l == line);
    }

    public static GameObject Find(string name)
    {
        return Commands.Find(name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }
}
