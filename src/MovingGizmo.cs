public class MovingGizmo {}
