// Namespaces the code imports without using a type from them. A namespace with no type is not
// seen from other assemblies, so each holds one internal, memberless anchor class.
namespace Brarimex.Window.Base
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.Dialog
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.DisplayInfo
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.Interface.Form
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.SelectionStatus
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.UndoRedo
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.Util
{
    internal static class NamespaceAnchor
    {
    }
}
namespace Brarimex.Window.View
{
    internal static class NamespaceAnchor
    {
    }
}
