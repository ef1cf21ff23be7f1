// Stand-in for Unity's Canvas.
namespace UnityEngine;

/// <summary>
/// Marks the object as a UI canvas; it draws nothing.
/// </summary>
public class Canvas : Behaviour
{
}
