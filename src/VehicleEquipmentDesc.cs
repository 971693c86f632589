/*
 * Abstract serializable layer between VehiclePartDesc and the equipment descriptors, adding no
 * members.
 */
using System;

[Serializable]
public abstract class VehicleEquipmentDesc : VehiclePartDesc
{
}
