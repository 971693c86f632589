public class UIScrollbar {}
