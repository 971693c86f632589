public static class MechaMatEditor {}
