// Stand-in for Unity's GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// An object in the scene: a transform, components and an active flag that its children follow.
/// </summary>
public class GameObject : Object
{
    private readonly List<Component> components = new();

    // Kept across scene loads by DontDestroyOnLoad
    internal bool kept;

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        // A UI object is given a RectTransform in place of its Transform
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        transform.gameObject = this;
        Engine.Objects.Add(this);
    }

    public T AddComponent<T>() where T : Component
    {
        T component = Activator.CreateInstance<T>();
        component.gameObject = this;
        components.Add(component);
        if (component is MonoBehaviour behaviour)
        {
            Engine.Added(behaviour);
        }
        return component;
    }

    public T GetComponent<T>()
    {
        return GetComponents<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>()
    {
        return components.OfType<T>().ToArray();
    }

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        activeSelf = value;
        if (was != activeInHierarchy)
        {
            Notify(value);
        }
    }

    // Sends OnEnable or OnDisable down the hierarchy, waking what was never awake
    private void Notify(bool active)
    {
        foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
        {
            behaviour.Activate(active);
        }
        foreach (Transform child in transform.children.ToArray())
        {
            if (child.gameObject.activeSelf)
            {
                child.gameObject.Notify(active);
            }
        }
    }

    internal void Remove(Component component)
    {
        component.destroyed = true;
        components.Remove(component);
    }

    internal void Remove()
    {
        SetActive(false);
        foreach (Transform child in transform.children.ToArray())
        {
            child.gameObject.Remove();
        }
        foreach (Component component in components.ToArray())
        {
            component.destroyed = true;
        }
        transform.SetParent(null, false);
        destroyed = true;
        Engine.Objects.Remove(this);
    }
}
