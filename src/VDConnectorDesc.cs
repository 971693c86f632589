/*
 * Serializable subtype of VehicleEquipmentDesc that adds no fields or methods.
 */
using System;

[Serializable]
public class VDConnectorDesc : VehicleEquipmentDesc
{
}
