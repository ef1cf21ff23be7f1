// Stand-in for Unity's Rigidbody.
namespace UnityEngine;

/// <summary>
/// A body the engine moves by its velocity each frame; no gravity, no collisions, and the
/// ground stops its sideways speed unless a script sets it again.
/// </summary>
public class Rigidbody : Component
{
    public Vector3 velocity { get; set; }
}
