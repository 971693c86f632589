namespace Profiling { public static class SteamworksSetup {} }
