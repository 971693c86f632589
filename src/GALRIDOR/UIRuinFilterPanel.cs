namespace GALRIDOR { public class UIRuinFilterPanel {} }
