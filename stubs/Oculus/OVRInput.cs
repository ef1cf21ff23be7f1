// Stand-in for the Oculus input API, and its namespaces that VRControls imports and doesn't use.
using System.Collections.Generic;
using UnityEngine;

namespace OVR.OpenVR
{
}

/// <summary>
/// Reads the Oculus Touch controllers: the poses and presses that the host gave them.
/// </summary>
public static class OVRInput
{
    public enum Controller
    {
        None,
        LTouch,
        RTouch
    }

    public enum Button
    {
        PrimaryIndexTrigger
    }

    private static readonly Dictionary<Controller, (Vector3, Quaternion)> poses = new();

    // The frame in which each press reads as down
    private static readonly Dictionary<(Button, Controller), int> downFrames = new();

    public static Vector3 GetLocalControllerPosition(Controller controller)
    {
        return poses.GetValueOrDefault(controller, (Vector3.zero, Quaternion.identity)).Item1;
    }

    public static Quaternion GetLocalControllerRotation(Controller controller)
    {
        return poses.GetValueOrDefault(controller, (Vector3.zero, Quaternion.identity)).Item2;
    }

    public static bool GetDown(Button button, Controller controller)
    {
        return downFrames.GetValueOrDefault((button, controller)) == Time.frameCount;
    }

    /// <summary>
    /// Set by the host: a controller's pose in tracking space.
    /// </summary>
    public static void SetLocalControllerPose(Controller controller, Vector3 position, Quaternion rotation)
    {
        poses[controller] = (position, rotation);
    }

    /// <summary>
    /// Set by the host: the button goes down on that controller, read in the next frame.
    /// </summary>
    public static void Press(Button button, Controller controller)
    {
        downFrames[(button, controller)] = Time.frameCount + 1;
    }
}
