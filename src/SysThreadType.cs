public static class SysThreadType {}
