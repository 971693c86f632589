public static class TrashContainer {}
