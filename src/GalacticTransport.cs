public class GalacticTransport {}
