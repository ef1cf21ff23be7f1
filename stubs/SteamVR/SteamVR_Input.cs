// Stand-in for SteamVR's input.
using System.Collections.Generic;
using UnityEngine;

namespace Valve.VR;

/// <summary>
/// Reads SteamVR actions per hand: the values that the host last set.
/// </summary>
public static class SteamVR_Input
{
    private static readonly Dictionary<(string, SteamVR_Input_Sources), object> values = new();

    public static bool GetState(string actionSet, string action, SteamVR_Input_Sources inputSource)
    {
        // Any answers for either hand
        if (inputSource == SteamVR_Input_Sources.Any)
        {
            return GetState(actionSet, action, SteamVR_Input_Sources.LeftHand) || GetState(actionSet, action, SteamVR_Input_Sources.RightHand);
        }
        return values.GetValueOrDefault((action, inputSource)) is true;
    }

    public static Vector2 GetVector2(string actionSet, string action, SteamVR_Input_Sources inputSource)
    {
        return values.GetValueOrDefault((action, inputSource)) is Vector2 value ? value : Vector2.zero;
    }

    /// <summary>
    /// Set by the host: an action of one hand, a bool for a button, a Vector2 for a touch.
    /// </summary>
    public static void Set(string action, SteamVR_Input_Sources inputSource, object value)
    {
        values[(action, inputSource)] = value;
    }
}

/// <summary>
/// Which hand an action is read from.
/// </summary>
public enum SteamVR_Input_Sources
{
    Any,
    LeftHand,
    RightHand
}
