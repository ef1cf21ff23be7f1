// Stand-in for Unity's Transform.
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Position and rotation of an object, relative to its parent.
/// </summary>
public class Transform : Component
{
    internal readonly List<Transform> children = new();

    public Transform parent { get; private set; }

    public Vector3 localPosition { get; set; }

    public Quaternion localRotation { get; set; } = Quaternion.identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.TransformPoint(localPosition);
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 eulerAngles => rotation.eulerAngles;

    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 right => rotation * Vector3.right;

    public Vector3 TransformPoint(Vector3 point)
    {
        return position + rotation * point;
    }

    /// <summary>
    /// A true worldPositionStays is ignored here too, unlike Unity, which then rewrites the local
    /// pose so that the world position and rotation stay.
    /// </summary>
    public void SetParent(Transform newParent, bool worldPositionStays)
    {
        // As with worldPositionStays false: the local pose stays
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }
}
