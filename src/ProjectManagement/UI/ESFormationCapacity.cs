namespace ProjectManagement.UI { public static class ESFormationCapacity {} }
