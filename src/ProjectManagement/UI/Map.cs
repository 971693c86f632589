namespace ProjectManagement.UI { public static class Map {} }
