public class ScalingGizmo {}
