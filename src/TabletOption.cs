using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tick box on the VR tablet; the laser pointer flips it.
/// </summary>
public class TabletOption : MonoBehaviour
{
    [SerializeField] private Toggle toggle;

    public void Press()
    {
        toggle.isOn = !toggle.isOn;
    }
}
