public static class UIObjectTipMode {}
