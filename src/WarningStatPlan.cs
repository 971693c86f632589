/// <summary>
/// A statistics plan with no members beyond those of StatPlan.
/// </summary>
[Generic(1000, "警报统计项")]
public class WarningStatPlan : StatPlan
{
}
