[Generic(56, "流速监测器统计项")]
public class SingleMonitorStatPlan : StatPlan
{
}
