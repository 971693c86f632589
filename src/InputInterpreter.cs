public static class InputInterpreter {}
