public class RotatingGizmo {}
