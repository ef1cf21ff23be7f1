// Stand-in for SteamVR's Hand.
using UnityEngine;

namespace Valve.VR.InteractionSystem;

/// <summary>
/// A tracked hand; its pose is its object's transform.
/// </summary>
public class Hand : MonoBehaviour
{
}
