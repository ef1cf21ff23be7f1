using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the 2D checklist. The player ticks it when the item is in order; after checking, its
/// image turns green for a right answer and red for a wrong one.
/// </summary>
public class TabletObject : MonoBehaviour
{
    [SerializeField] private Toggle toggle;
    [SerializeField] private Image resultImage;

    public bool IsTicked => toggle.isOn;

    public void ShowResult(bool isRight)
    {
        resultImage.color = isRight ? Color.green : Color.red;
    }
}
