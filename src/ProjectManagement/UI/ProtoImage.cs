namespace ProjectManagement.UI { public static class ProtoImage {} }
