// Namespaces that the canvas's files import without using a type from them.
namespace Brarimex.Editor.Dev.Form
{
}
namespace Brarimex.Editor.UserForm.DrawForm.Dialog
{
}
namespace Brarimex.Execution.Message
{
}
