public class AudioProto {}
