public static class ENV {}
