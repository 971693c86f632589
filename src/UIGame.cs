public class UIGame {}
