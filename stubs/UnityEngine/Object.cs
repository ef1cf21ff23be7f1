// Stand-in for Unity's Object.
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity.
/// </summary>
public class Object
{
    public string name { get; set; }

    internal bool destroyed;

    public static T FindObjectOfType<T>() where T : Object
    {
        return FindObjectsOfType<T>().FirstOrDefault();
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        // Inactive objects are skipped
        return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
    }

    public static void Destroy(Object obj)
    {
        if (obj is GameObject go)
        {
            go.Remove();
        }
        else if (obj is Component component)
        {
            component.gameObject.Remove(component);
        }
    }

    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? ((Component)target).gameObject;
        go.kept = true;
    }

    public static bool operator ==(Object a, Object b)
    {
        bool aNull = a is null || a.destroyed;
        bool bNull = b is null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }
}
