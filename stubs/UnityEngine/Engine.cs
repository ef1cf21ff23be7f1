// Stand-in for the Unity engine's player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// The host's entry point: loads scenes through the host's builder and plays frames, sending
/// each script its messages by name as the engine does.
/// </summary>
public static class Engine
{
    // Every live GameObject, in the order it was made
    public static readonly List<GameObject> Objects = new();

    internal static readonly List<Coroutine> Coroutines = new();

    // Seconds played so far
    internal static double time;

    // Scripts added while a scene is built wake together once it is whole
    private static List<MonoBehaviour> loading;

    private static readonly Dictionary<(Type, string), MethodInfo> messages = new();

    /// <summary>
    /// Set by the host: builds the named scene's objects, as the scene file would hold them.
    /// </summary>
    public static Action<string> SceneBuilder;

    public static string SceneName { get; private set; }

    /// <summary>
    /// Plays one frame: Start, FixedUpdate, rigidbody motion, Update, then the coroutines.
    /// </summary>
    public static void PlayFrame()
    {
        Time.frameCount++;
        time += Time.deltaTime;
        Call("Start");
        Call("FixedUpdate");
        foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
        {
            body.transform.position += body.velocity * Time.deltaTime;
            // Ground friction: what no script drives again stops
            body.velocity = new Vector3(0, body.velocity.y, 0);
        }
        Call("Update");
        Resume(false);
        Resume(true);
    }

    /// <summary>
    /// Destroys every object, kept ones too, for a fresh start.
    /// </summary>
    public static void Reset()
    {
        foreach (GameObject go in Objects.ToArray())
        {
            Object.Destroy(go);
        }
        Coroutines.Clear();
    }

    internal static void LoadScene(string sceneName)
    {
        foreach (GameObject go in Objects.ToArray())
        {
            if (!go.kept && go.transform.parent == null)
            {
                Object.Destroy(go);
            }
        }
        SceneName = sceneName;
        List<MonoBehaviour> added = loading = new List<MonoBehaviour>();
        SceneBuilder(sceneName);
        loading = null;
        foreach (MonoBehaviour behaviour in added)
        {
            if (behaviour.gameObject.activeInHierarchy)
            {
                behaviour.Activate(true);
            }
        }
    }

    internal static void Added(MonoBehaviour behaviour)
    {
        if (loading != null)
        {
            loading.Add(behaviour);
        }
        else if (behaviour.gameObject.activeInHierarchy)
        {
            behaviour.Activate(true);
        }
    }

    internal static void Send(MonoBehaviour behaviour, string message)
    {
        Type type = behaviour.GetType();
        if (!messages.TryGetValue((type, message), out MethodInfo method))
        {
            // Private messages of base classes count too
            for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            }
            messages[(type, message)] = method;
        }
        try
        {
            method?.Invoke(behaviour, null);
        }
        catch (TargetInvocationException e)
        {
            // The engine logs a script's exception and plays on
            Debug.LogError(e.InnerException);
        }
    }

    private static void Call(string message)
    {
        foreach (MonoBehaviour behaviour in Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
        {
            // Live scripts only; Start once, before their first frame
            if (!behaviour.destroyed && behaviour.awake && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !(message == "Start" && behaviour.started))
            {
                behaviour.started |= message == "Start";
                Send(behaviour, message);
            }
        }
    }

    // Resumes the coroutines whose wait is over
    private static void Resume(bool endOfFrame)
    {
        foreach (Coroutine coroutine in Coroutines.ToArray())
        {
            if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
            {
                Coroutines.Remove(coroutine);
            }
            else if (coroutine.Due(endOfFrame))
            {
                coroutine.Step();
            }
        }
    }
}
