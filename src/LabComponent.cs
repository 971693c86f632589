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
		// The items a lab researches with are those the techs take (found once, for every lab); making matrices, it
		// holds the recipe's items.
		if (LabComponent.matrixIds == null)
		{
			LabComponent.matrixIds = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.SelectMany(LDB.techs.dataArray, (TechProto tech) => tech.Items)));
		}
		this.matrixServed = new int[LabComponent.matrixIds.Length];
		this.matrixPoints = new int[LabComponent.matrixIds.Length];
		RecipeProto recipe = LDB.recipes.Select(this.recipeId);
		this.requires = (recipe != null) ? recipe.Items : new int[0];
		this.requireCounts = (recipe != null) ? recipe.ItemCounts : new int[0];
		this.served = new int[this.requires.Length];
		this.products = (recipe != null) ? recipe.Results : new int[0];
		this.productCounts = (recipe != null) ? recipe.ResultCounts : new int[0];
		this.produced = new int[this.products.Length];
		this.timeSpend = (recipe != null) ? recipe.TimeSpend : 0;
		this.time = 0;
		this.replicating = false;
	}

	// One tick. Making matrices, the lab takes the recipe's items once all are served, counts the recipe's time and
	// makes its products; researching, it takes the current tech's items (an item gives kPointPerItem points) and
	// adds a hash to the tech for its points, as the mecha's lab does.
	public void InternalUpdate(GameHistoryData history)
	{
		if (!this.researchMode)
		{
			if (this.recipeId == 0)
			{
				return;
			}
			if (!this.replicating)
			{
				for (int i = 0; i < this.requires.Length; i++)
				{
					if (this.served[i] < this.requireCounts[i])
					{
						return;
					}
				}
				for (int i = 0; i < this.requires.Length; i++)
				{
					this.served[i] -= this.requireCounts[i];
				}
				this.replicating = true;
			}
			this.time++;
			if (this.time >= this.timeSpend)
			{
				for (int i = 0; i < this.products.Length; i++)
				{
					this.produced[i] += this.productCounts[i];
				}
				this.time = 0;
				this.replicating = false;
			}
			return;
		}
		int techId = history.currentTech;
		TechProto techProto = LDB.techs.Select(techId);
		TechState techState;
		if (techProto == null || !history.techStates.TryGetValue(techId, out techState) || techState.unlocked)
		{
			return;
		}
		this.techId = techId;
		for (int i = 0; i < techProto.Items.Length; i++)
		{
			int index = System.Array.IndexOf(LabComponent.matrixIds, techProto.Items[i]);
			if (this.matrixPoints[index] < techProto.ItemPoints[i] * techState.uPointPerHash && this.matrixServed[index] < 1)
			{
				return;
			}
		}
		for (int i = 0; i < techProto.Items.Length; i++)
		{
			int index = System.Array.IndexOf(LabComponent.matrixIds, techProto.Items[i]);
			if (this.matrixPoints[index] < techProto.ItemPoints[i] * techState.uPointPerHash)
			{
				this.matrixServed[index]--;
				this.matrixPoints[index] += TechProto.kPointPerItem;
			}
			this.matrixPoints[index] -= techProto.ItemPoints[i] * techState.uPointPerHash;
		}
		history.AddTechHash(techId, techState, 1);
	}
}
