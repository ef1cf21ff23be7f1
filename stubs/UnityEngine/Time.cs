// Stand-in for Unity's Time.
namespace UnityEngine;

/// <summary>
/// Frame timing. Every frame is one fixed step of 1/50 s.
/// </summary>
public static class Time
{
    public static float deltaTime => 0.02f;

    public static int frameCount { get; internal set; }
}
