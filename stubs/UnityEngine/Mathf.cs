// Stand-in for Unity's Mathf.
using System;

namespace UnityEngine;

/// <summary>
/// Float maths, as Unity means it.
/// </summary>
public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Clamp(float value, float min, float max)
    {
        return value < min ? min : value > max ? max : value;
    }

    public static float Clamp01(float value)
    {
        return Clamp(value, 0, 1);
    }

    public static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * Clamp01(t);
    }

    public static int RoundToInt(float value)
    {
        // Halves go to the even number, as in Unity
        return (int)MathF.Round(value);
    }
}
