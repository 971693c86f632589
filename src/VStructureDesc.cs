/*
 * Serializable subtype of VehiclePartDesc, not of VehicleEquipmentDesc, with no members.
 */
using System;
using UnityEngine;

[Serializable]
public class VStructureDesc : VehiclePartDesc
{
}
