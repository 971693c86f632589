public static class DirectoryInfoExt {}
