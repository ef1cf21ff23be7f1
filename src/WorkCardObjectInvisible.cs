using UnityEngine;

/// <summary>
/// A checklist item's object in the mine, with no marker. The scene sets whether it is in order.
/// </summary>
public class WorkCardObjectInvisible : MonoBehaviour
{
    public bool isOk;
    public WorkCardType workCardType;
}
