// Namespaces that the program only imports. A namespace exists for another assembly only through a
// type in it, so each holds one internal marker.
namespace Brarimex.Task.Conversion { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Data.Helper { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Event { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Function.Execute { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Function.Finalize { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Function.Initialize { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Message { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Port.Input { internal static class NamespaceMarker { } }
namespace Brarimex.Task.StorePool { internal static class NamespaceMarker { } }
namespace Brarimex.Task.Variable { internal static class NamespaceMarker { } }
