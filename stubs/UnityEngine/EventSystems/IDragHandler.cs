// Stand-in for Unity's IDragHandler.
namespace UnityEngine.EventSystems;

/// <summary>
/// Told each time the pointer drags over the element.
/// </summary>
public interface IDragHandler
{
    void OnDrag(PointerEventData eventData);
}
