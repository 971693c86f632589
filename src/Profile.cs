public static class Profile {}
