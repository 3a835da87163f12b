// Namespaces that the program only imports. A namespace exists for another assembly only through a
// type in it, so each holds one internal marker.
namespace Brarimex.Utility.Arithmetic { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.Check { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.Event { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.ExceptionHandling { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.Host { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.Language { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.Sexp { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.String { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.UndoRedo { internal static class NamespaceMarker { } }
namespace Brarimex.Utility.Window { internal static class NamespaceMarker { } }
