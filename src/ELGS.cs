// The ids of the goals of the goal set (Prototypes/GoalProtoSet) that the goal groups name.
public static class ELGS
{
	/// <summary>
	/// Ids 1301 to 1303 run consecutively for the three main automation goals.
	/// </summary>
	public const int _Group_X_Automation_X_Main_Automation_X_2 = 1301;

	public const int _Group_X_Automation_X_Main_Automation_X_3 = 1302;

	public const int _Group_X_Automation_X_Main_Automation_X_Final = 1303;

	public const int _Group_X_Buildings_X_Automation_X_Advanced_Oil_Extraction = 1701;

	public const int EGD_GroupDysonSwarm = 2101;

	public const int EGD_GroupBasicOperations_X_Management_X_Automatic_Supply = 2201;

	public const int EGD_GroupCollectionOperations_X_Surface_Operator_X_Depot = 2202;

	/// <summary>
	/// Ids 2203 to 2211 are the blueprint statistics goals, most in Level_1 and Level_2 pairs.
	/// </summary>
	public const int _Blueprint_X_Statistics_X_Combat_Suit_Production_X_Level_1 = 2203;

	public const int _Blueprint_X_Statistics_X_Deuterium_Fractionation_Construction_X_Level_1 = 2204;

	public const int _Blueprint_X_Statistics_X_Deuterium_Fractionation_Construction_X_Level_2 = 2205;

	public const int _Blueprint_X_Statistics_X_Photon_Storage_X_Level_1 = 2206;

	public const int _Blueprint_X_Statistics_X_Photon_Storage_X_Level_2 = 2207;

	public const int _Blueprint_X_Statistics_X_Quantum_Data_Center_X_Level_1 = 2208;

	public const int _Blueprint_X_Statistics_X_Quantum_Data_Center_X_Level_2 = 2209;

	public const int _Blueprint_X_Statistics_X_Sustainability_Module_X_Level_1 = 2210;

	public const int _Blueprint_X_Statistics_X_Sustainability_Module_X_Level_2 = 2211;

	public const int _Group_X_Basic_Operations_X_Advanced_Blueprint_X_Focuser_Intergrated_with_Logistics = 2212;

	public const int _Group_X_Basic_Operations_X_Beginner_Tutorial_X_Craft_To_Construct = 2213;

	public const int _Group_X_Basic_Operations_X_Intermediate_Blueprint_X_Focuser_Specialization = 2214;

	public const int _Group_X_Basic_Operations_X_Management_X_Automatic_Supply = 2215;

	public const int _Group_X_Basic_Operations_X_Management_X_Automation = 2216;

	public const int _Group_X_Basic_Operations_X_Management_X_MK2_Logistic_Vessel = 2217;

	public const int _Group_X_Collection_Operations_X_Management_X_Automatic_Control = 2218;

	public const int _Group_X_Collection_Operations_X_Surface_Operator_X_Depot = 2219;

	public const int _Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Combat_Suit_Production = 2220;

	public const int _Group_X_Combat_X_Deuterium_Fractionation_Construction_X_Deuterium_Fractionation_Construction = 2221;

	/// <summary>
	/// The 2300s ids hold the combat goals that eliminate bases or destroy hives.
	/// </summary>
	public const int _Group_X_Combat_X_Advanced_Combat_X_Eliminate_All_Plane_Matrix_Bases = 2301;

	public const int _Group_X_Combat_X_Combat_Training_X_Eliminate_Plane_Energy_Battle_Base = 2302;

	public const int _Group_X_Combat_X_Planetary_Defense_X_Eliminate_All_Plane_Relay_Bases = 2303;

	public const int _Group_X_Combat_X_Advanced_Combat_X_Destroy_All_Star_Blackfog_Hives = 2304;

	public const int _Group_X_Combat_X_Planetary_Defense_X_Eliminate_All_Star_Relay_Bases = 2305;

	// The id of the goal of the goal set with that name; 0 when none has it.
	public static int GetGoalIdByName(string name)
	{
		// Loads the proto set from resources on every call; a missing asset leaves protos null.
		GoalProtoSet protos = UnityEngine.Resources.Load<GoalProtoSet>("Prototypes/GoalProtoSet");
		// A missing set or a null name answers 0 before any search is made.
		if (protos == null || name == null)
		{
			return 0;
		}
		// Called on each lookup, before dataArray is read by the search.
		protos.OnAfterDeserialize();
		// Array.Find returns the first proto whose name matches exactly and case-sensitively, or
		// null; with duplicate names the earliest in dataArray wins.
		GoalProto proto = System.Array.Find(protos.dataArray, (GoalProto p) => p.name == name);
		// An unmatched name gives 0, the same answer as a missing set or a null name.
		return (proto != null) ? proto.ID : 0;
	}
}
