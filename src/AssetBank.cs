public static class AssetBank {}
