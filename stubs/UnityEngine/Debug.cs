// Stand-in for Unity's Debug.
using System;

namespace UnityEngine;

/// <summary>
/// Writes log lines to the console.
/// </summary>
public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        Console.WriteLine("Error: " + message);
    }
}
