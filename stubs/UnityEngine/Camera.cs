// Stand-in for Unity's Camera.
namespace UnityEngine;

/// <summary>
/// Marks the object as a camera; it draws nothing.
/// </summary>
public class Camera : Behaviour
{
}
