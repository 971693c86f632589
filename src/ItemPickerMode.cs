public static class ItemPickerMode {}
