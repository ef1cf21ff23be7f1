// Stand-in for Unity's MonoBehaviour.
using System.Collections;

namespace UnityEngine;

/// <summary>
/// A script. The engine calls its messages (Awake, OnEnable, Start, Update...) by name.
/// </summary>
public class MonoBehaviour : Behaviour
{
    internal bool awake;
    internal bool started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        // Runs to its first yield before returning, as in Unity
        Coroutine coroutine = new Coroutine(routine, this);
        Engine.Coroutines.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    // Its object became active or inactive in the hierarchy
    internal void Activate(bool active)
    {
        if (active && !awake)
        {
            awake = true;
            Engine.Send(this, "Awake");
        }
        if (enabled && awake && !destroyed)
        {
            Engine.Send(this, active ? "OnEnable" : "OnDisable");
        }
    }
}
