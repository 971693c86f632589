public static class ParseTool {}
