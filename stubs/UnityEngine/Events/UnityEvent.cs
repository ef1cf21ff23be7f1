// Stand-in for Unity's UnityEvent.
namespace UnityEngine.Events;

/// <summary>
/// The calls that the scene wires to an event, made in order when it is invoked.
/// </summary>
public class UnityEvent
{
    private UnityAction calls;

    public void AddListener(UnityAction call)
    {
        calls += call;
    }

    public void Invoke()
    {
        calls?.Invoke();
    }
}

/// <summary>
/// A call that a UnityEvent makes.
/// </summary>
public delegate void UnityAction();
