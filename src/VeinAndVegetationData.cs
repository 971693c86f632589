/// <summary>
/// Vegetation kinds, where VFX jumps to 8 and Detail follows at 9; vein kinds fit in a byte, with
/// Max at 15.
/// </summary>
public enum EVegeType
{
	Stone,
	Tree,
	Ice,
	VFX = 8,
	Detail
}

public enum EVeinType : byte
{
	None,
	Iron,
	Copper,
	Silicium,
	Titanium,
	Stone,
	Coal,
	Oil,
	Fireice,
	Diamond,
	Fractal,
	Crysrub,
	Grat,
	Bamboo,
	Mag,
	Max = 15
}
