// Namespaces that the program only imports. A namespace exists for another assembly only through a
// type in it, so each holds one internal marker.
namespace Brarimex.Window.Base { internal static class NamespaceMarker { } }
namespace Brarimex.Window.Dialog { internal static class NamespaceMarker { } }
namespace Brarimex.Window.DisplayInfo { internal static class NamespaceMarker { } }
namespace Brarimex.Window.Interface.Form { internal static class NamespaceMarker { } }
namespace Brarimex.Window.SelectionStatus { internal static class NamespaceMarker { } }
namespace Brarimex.Window.UndoRedo { internal static class NamespaceMarker { } }
namespace Brarimex.Window.Util { internal static class NamespaceMarker { } }
namespace Brarimex.Window.View { internal static class NamespaceMarker { } }
