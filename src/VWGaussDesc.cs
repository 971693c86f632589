/*
 * Serializable subtype of VehicleEquipmentDesc that adds no fields or methods.
 */
using System;
using UnityEngine;

[Serializable]
public class VWGaussDesc : VehicleEquipmentDesc
{
}
