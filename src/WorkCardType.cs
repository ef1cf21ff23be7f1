/// <summary>
/// The items of the inspection checklist, one per row of the tablet.
/// </summary>
public enum WorkCardType
{
    ProtectionEquipment,
    Cleaning,
    BedrockQuality,
    Supporting,
    ElectricalSafety,
    Ventilation,
    AccessRestrictions,
    Roads,
    Equipments,
    Instructions,
    RadioReception,
    Drainage
}
