// Stand-in for Unity UI's Scrollbar.
namespace UnityEngine.UI;

/// <summary>
/// A UI scrollbar; a vertical one is at the top at value 1.
/// </summary>
public class Scrollbar : MonoBehaviour
{
    public float value { get; set; }
}
