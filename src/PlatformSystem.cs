public class PlatformSystem {}
