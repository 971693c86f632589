namespace GALRIDOR { public static class ACManager {} }
