namespace ProjectManagement.UI { public static class ProductionStat {} }
