public static class ObjectTip {}
