public static class StatsState {}
