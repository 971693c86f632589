public class DeepProfilerAssist {}
