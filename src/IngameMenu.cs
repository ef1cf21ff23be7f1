using UnityEngine;

/// <summary>
/// VR in-game menu; the menu button shows or hides its panel.
/// </summary>
public class IngameMenu : MonoBehaviour
{
    [SerializeField] private GameObject panel;

    public bool _visible;

    private bool menuButtonWasDown;

    void Update()
    {
        // Flip once each time the button goes down, not every frame it is held
        if (VRControls.MenuButton && !menuButtonWasDown)
        {
            _visible = !_visible;
        }
        menuButtonWasDown = VRControls.MenuButton;
        panel.SetActive(_visible);
    }
}
