namespace ProjectManagement.UI { public static class OFAbstractions {} }
