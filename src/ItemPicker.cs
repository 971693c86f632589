public static class ItemPicker {}
