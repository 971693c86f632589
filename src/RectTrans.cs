public static class RectTrans {}
