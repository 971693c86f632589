public class UIComponentWindow {}
