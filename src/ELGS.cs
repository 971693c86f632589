// The ids of the goals of the goal set (Prototypes/GoalProtoSet) that the goal groups name.
public static class ELGS
{
	public const int _Group_X_Automation_X_Main_Automation_X_2 = 1301;

	public const int _Group_X_Automation_X_Main_Automation_X_3 = 1302;

	public const int _Group_X_Automation_X_Main_Automation_X_Final = 1303;

	public const int _Group_X_Buildings_X_Automation_X_Advanced_Oil_Extraction = 1701;

	public const int EGD_GroupDysonSwarm = 2101;
}
