/// <summary>
/// VR checklist tablet, shown while the secondary grip is held and the item is active.
/// </summary>
public class Tablet : HandItem
{
    void Update()
    {
        _itemVisible = isActive ? VRControls.SecondaryGrip : false;
        UpdateLocation();
    }
}
