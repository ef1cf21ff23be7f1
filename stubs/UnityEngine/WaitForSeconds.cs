// Stand-in for Unity's WaitForSeconds.
namespace UnityEngine;

/// <summary>
/// Yielded by a coroutine to wait the given seconds of play.
/// </summary>
public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
