// Stand-in for Unity UI's Text.
namespace UnityEngine.UI;

/// <summary>
/// A UI label.
/// </summary>
public class Text : MonoBehaviour
{
    public string text { get; set; } = "";
}
