// Stand-in for Unity's WaitForEndOfFrame.
namespace UnityEngine;

/// <summary>
/// Yielded by a coroutine to wait until the end of the frame.
/// </summary>
public class WaitForEndOfFrame
{
}
