// Stand-in for Unity's IPointerUpHandler.
namespace UnityEngine.EventSystems;

/// <summary>
/// Told when the pointer that pressed the element is released.
/// </summary>
public interface IPointerUpHandler
{
    void OnPointerUp(PointerEventData eventData);
}
