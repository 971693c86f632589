public class MilestoneData {}
