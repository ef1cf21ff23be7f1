using UnityEngine;

/// <summary>
/// Base of the hand-held VR items. A visible item sits in the secondary hand; a hidden one is
/// parked out of sight.
/// </summary>
public class HandItem : MonoBehaviour
{
    public bool isActive;
    public bool _itemVisible;

    protected void UpdateLocation()
    {
        if (_itemVisible)
        {
            transform.position = VRControls.Instance.secondaryPos;
            transform.rotation = VRControls.Instance.secondaryRot;
        }
        else
        {
            transform.position = Vector3.down * 100f;
        }
    }
}
