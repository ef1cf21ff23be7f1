// Stand-in for Unity's BoxCollider.
namespace UnityEngine;

/// <summary>
/// A box around its object's position, turned with it, that rays hit.
/// </summary>
public class BoxCollider : Behaviour
{
    public Vector3 center;
    public Vector3 size = new Vector3(1, 1, 1);
}
