// Stand-in for Unity's Behaviour.
namespace UnityEngine;

/// <summary>
/// A component that can be enabled and disabled.
/// </summary>
public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}
