// Namespaces that MainForm_VI imports without using a type from them, of parts that do not build
// yet (009 Design, 011 EditorDev). This file goes when 010 references those parts.
namespace Brarimex.Design.Component.Variable
{
}
namespace Brarimex.Design.Expression
{
}
namespace Brarimex.EditorDev.Design.Composite
{
}
namespace Brarimex.EditorDev.Manager
{
}
