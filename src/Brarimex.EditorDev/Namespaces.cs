// Namespaces that the program only imports. A namespace exists for another assembly only through a
// type in it, so each holds one internal marker.
namespace Brarimex.EditorDev.Code { internal static class NamespaceMarker { } }
namespace Brarimex.EditorDev.Design.Composite { internal static class NamespaceMarker { } }
namespace Brarimex.EditorDev.Operation.ParameterOperation { internal static class NamespaceMarker { } }
