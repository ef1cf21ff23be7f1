// Stand-in for Unity's Component.
namespace UnityEngine;

/// <summary>
/// A part attached to a GameObject.
/// </summary>
public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}
