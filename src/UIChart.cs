public class UIChart {}
