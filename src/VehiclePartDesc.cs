/*
 * Abstract serializable subtype of CreationPartDesc that the vehicle part descriptors derive from.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class VehiclePartDesc : CreationPartDesc
{
}
