// Stand-in for Unity's XRSettings.
namespace UnityEngine.XR;

/// <summary>
/// Whether a VR headset drives the game.
/// </summary>
public static class XRSettings
{
    public static bool enabled { get; set; }
}
