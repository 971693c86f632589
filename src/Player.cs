public class Player {}
