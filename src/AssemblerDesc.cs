/*
 * Inspector component giving a recipe type and a speed factor; it holds data only.
 */
using UnityEngine;

public class AssemblerDesc : MonoBehaviour
{
    public ERecipeType recipeType;

    public float speedf;
}
