namespace ProjectManagement.UI { public static class DashboardUI {} }
