/// <summary>
/// Value struct for one lab, with a researchMode flag beside both recipeId and techId, parallel
/// arrays for inputs, outputs and matrix points, and a nextLabId link to another lab.
/// </summary>
public struct LabComponent
{
	public int id;

	public int entityId;

	public int pcId;

	public int nextLabId;

	public bool replicating;

	public bool productive;

	public bool forceAccMode;

	public bool incUsed;

	public int time;

	public int cycleCount;

	public int hashBytes;

	public int extraHashBytes;

	public int extraTime;

	public int extraCycleCount;

	public int extraSpeed;

	public int extraPowerRatio;

	public int speed;

	public int speedOverride;

	public bool researchMode;

	public int recipeId;

	public int techId;

	public int timeSpend;

	public int extraTimeSpend;

	/// <summary>
	/// Arrays in a struct are references, so every copy of a LabComponent shares these same arrays.
	/// </summary>
	public int[] requires;

	public int[] requireCounts;

	public int[] served;

	public int[] incServed;

	public int[] needs;

	public int[] products;

	public int[] productCounts;

	public int[] produced;

	public int[] matrixPoints;

	public int[] matrixServed;

	public int[] matrixIncServed;

	/// <summary>
	/// These three are static, so one array is shared by every lab rather than stored per lab.
	/// </summary>
	public static int[] matrixIds;

	public static float[] matrixShaderStates;

	public static int[] techShaderStates;

	/// <summary>
	/// 36000 is five times researchModeReservePoint (7200).
	/// </summary>
	public const int maxAutoServe = 36000;

	public const int researchModeReservePoint = 7200;

	// The hash the lab adds to its research beyond its base speed; nothing in the game sets it.
	public int hashUp;

	// The lab researches (no recipe), or makes the matrices of the recipe.
	public void SetFunction(bool _researchMode, int _recpId)
	{
		this.researchMode = _researchMode;
		this.recipeId = _researchMode ? 0 : _recpId;
	}
}
