// Namespaces that files of other parts import but take no type from. A namespace reaches other
// assemblies only through a type in it, so each holds one empty marker class.
namespace Brarimex.Design.Component.Variable { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Component.Relay { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Component.Aggregate_Component.Aggregate_Component_N_1 { internal static class NamespaceMarker { } }
namespace Brarimex.Design.DefinitionInfo { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Data { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Data.Display { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Expression { internal static class NamespaceMarker { } }
namespace Brarimex.Design.App { internal static class NamespaceMarker { } }
namespace Brarimex.Design.GraphUI.GraphUserControl { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Param { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Editor { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Common { internal static class NamespaceMarker { } }
namespace Brarimex.Design.Collection { internal static class NamespaceMarker { } }
