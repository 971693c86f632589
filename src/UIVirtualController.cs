public static class UIVirtualController {}
