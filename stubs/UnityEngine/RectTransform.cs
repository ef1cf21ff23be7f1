// Stand-in for Unity's RectTransform.
namespace UnityEngine;

/// <summary>
/// Transform of a UI element, placed by its anchored position.
/// </summary>
public class RectTransform : Transform
{
    public Vector2 anchoredPosition { get; set; }
}
