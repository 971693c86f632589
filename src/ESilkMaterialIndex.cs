/// <summary>
/// Holds one index, Silk_Winding_C, at value 0.
/// </summary>
public enum ESilkMaterialIndex
{
	Silk_Winding_C
}
