namespace ProjectManagement.UI { public static class ChartUI {} }
