public static class UICursor {}
