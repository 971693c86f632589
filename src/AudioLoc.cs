public class AudioLoc {}
