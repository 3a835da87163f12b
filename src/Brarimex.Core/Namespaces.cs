// Namespaces that the program only imports. A namespace exists for another assembly only through a
// type in it, so each holds one internal marker.
namespace Brarimex.Core.App { internal static class NamespaceMarker { } }
namespace Brarimex.Core.Conversion { internal static class NamespaceMarker { } }
namespace Brarimex.Core.Data { internal static class NamespaceMarker { } }
namespace Brarimex.Core.Data.Value { internal static class NamespaceMarker { } }
namespace Brarimex.Core.Event { internal static class NamespaceMarker { } }
namespace Brarimex.Core.Extension { internal static class NamespaceMarker { } }
