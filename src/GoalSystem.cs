public class GoalSystem {}
