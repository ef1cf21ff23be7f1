// Stand-in for Unity's Coroutine.
using System.Collections;

namespace UnityEngine;

/// <summary>
/// A running coroutine and what it waits for.
/// </summary>
public class Coroutine
{
    private readonly IEnumerator routine;
    internal readonly MonoBehaviour owner;
    private int frame;
    private double wakeTime;
    private bool endOfFrame;

    internal Coroutine(IEnumerator routine, MonoBehaviour owner)
    {
        this.routine = routine;
        this.owner = owner;
    }

    internal bool Due(bool atEndOfFrame)
    {
        if (endOfFrame)
        {
            return atEndOfFrame;
        }
        // A wait is over once its time has come, and never in the frame it began
        return !atEndOfFrame && Time.frameCount > frame && Engine.time >= wakeTime - 1e-6;
    }

    internal void Step()
    {
        if (!routine.MoveNext())
        {
            Engine.Coroutines.Remove(this);
            return;
        }
        frame = Time.frameCount;
        endOfFrame = routine.Current is WaitForEndOfFrame;
        wakeTime = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
    }
}
