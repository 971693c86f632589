public class PlayerAction_Build {}
