using System;

/// <summary>
/// Flag bits that combine, so 3 means HasReform together with BuildingNeedReform.
/// </summary>
[Flags]
public enum EBlueprintPasteResult
{
	None = 0,
	HasReform = 1,
	BuildingNeedReform = 2,
	HasError = 4
}
