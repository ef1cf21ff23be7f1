// Stand-in for Unity UI's Image.
namespace UnityEngine.UI;

/// <summary>
/// A UI image: its colour and how much of it is filled.
/// </summary>
public class Image : MonoBehaviour
{
    public Color color { get; set; } = Color.white;

    public float fillAmount { get; set; } = 1;
}
