public class SpaceSector {}
