// Stand-in for Unity's PointerEventData.
namespace UnityEngine.EventSystems;

/// <summary>
/// A pointer event: where on the screen the pointer is, in pixels.
/// </summary>
public class PointerEventData
{
    public Vector2 position { get; set; }
}
