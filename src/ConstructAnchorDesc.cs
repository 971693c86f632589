/*
 * Serializable subtype of CreationPartDesc that declares no members of its own.
 */
using System;

[Serializable]
public class ConstructAnchorDesc : CreationPartDesc
{
}
