public class UIMainMenuButton {}
