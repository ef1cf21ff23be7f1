// Stand-in for Unity's RaycastHit.
namespace UnityEngine;

/// <summary>
/// Where a ray hit a collider, and whose.
/// </summary>
public struct RaycastHit
{
    public Vector3 point;
    public Transform transform;
}
