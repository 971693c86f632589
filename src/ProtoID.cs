public static class ProtoID {}
