// Stand-in for Unity's Random.
namespace UnityEngine;

/// <summary>
/// Random numbers, as Unity draws them: a float range includes its max, an int range excludes it.
/// </summary>
public static class Random
{
    private static System.Random random = new System.Random();

    public static void InitState(int seed)
    {
        random = new System.Random(seed);
    }

    public static float Range(float min, float max)
    {
        return min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
    }

    public static int Range(int min, int max)
    {
        return max > min ? random.Next(min, max) : min;
    }
}
