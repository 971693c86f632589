public class UISaveGameWindow {}
