/// <summary>
/// The VR system whose controllers VRControls reads.
/// </summary>
public enum VREnvironment
{
    Oculus,
    Valve
}
