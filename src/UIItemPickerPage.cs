public static class UIItemPickerPage {}
