// Stand-in for Unity UI's Toggle.
namespace UnityEngine.UI;

/// <summary>
/// A UI tick box.
/// </summary>
public class Toggle : MonoBehaviour
{
    public bool isOn { get; set; }
}
