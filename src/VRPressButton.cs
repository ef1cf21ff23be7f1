using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A VR button that the laser pointer presses; the scene wires what it does.
/// </summary>
public class VRPressButton : MonoBehaviour
{
    [SerializeField] private UnityEvent onPress = new UnityEvent();

    public void Press()
    {
        onPress.Invoke();
    }
}
