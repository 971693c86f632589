/*
 * Recipe type and maximum fluid input, product output and fluid output amounts for a fractionator.
 */
using UnityEngine;

public class FractionatorDesc : MonoBehaviour
{
	public ERecipeType recipeType;

	public int fluidInputMax;

	public int productOutputMax;

	public int fluidOutputMax;
}
