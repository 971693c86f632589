public class GameMain {}
