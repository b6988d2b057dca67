// Namespaces that only the project's `using` lines name; they hold no types that the code calls.
namespace FacebookPNG { internal static class NamespaceMarker { } }
namespace OpenFramework { internal static class NamespaceMarker { } }
namespace JetBase.UGUIButton { internal static class NamespaceMarker { } }
namespace BaseCore { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
