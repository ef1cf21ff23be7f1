using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick. A drag sets its input from the pointer's offset from the stick's centre over
/// its radius, at most 1 long; releasing it sets zero.
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler
{
    public bool canMove = true;

    // In screen pixels
    [SerializeField] private float radius = 100f;

    private Vector2 input;

    public Vector2 JoystickInput => canMove ? input : Vector2.zero;

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 offset = (eventData.position - (Vector2)transform.position) / radius;
        input = offset.magnitude > 1 ? offset / offset.magnitude : offset;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
    }
}
