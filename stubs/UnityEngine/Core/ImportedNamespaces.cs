// Part of the stand-in for the Unity engine: namespaces that the scripts import with `using` but take no type from.
namespace Unity.Collections { internal static class NamespaceMarker { } }
namespace Unity.Jobs { internal static class NamespaceMarker { } }
namespace Unity.Mathematics { internal static class NamespaceMarker { } }
namespace Unity.Profiling { internal static class NamespaceMarker { } }
namespace Unity.Profiling.LowLevel { internal static class NamespaceMarker { } }
namespace UnityEngine.Playables { internal static class NamespaceMarker { } }
namespace UnityEngine.TextCore { internal static class NamespaceMarker { } }
