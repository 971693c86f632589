namespace ProjectManagement.UI { public static class VanillaInterop {} }
