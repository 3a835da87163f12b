using System;
using System.Windows.Forms;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;

namespace Brarimex.Form.Library
{
    /// <summary>View interface of the component library form</summary>
    public interface LibraryForm_VI : ChildForm_VI, BaseForm_VI, IDisposable
    {
        /// <summary>
        /// Raised when the visibility of the form changes
        /// </summary>
        event Action<bool> Form_VisibleChanged;

        /// <summary>
        /// Handler called when the form is loaded
        /// </summary>
        Action Form_Load { set; }

        /// <summary>
        /// The view calls this with a node's class name to get the command that places that
        /// component.
        /// </summary>
        Func<string, Brarimex.EditorDev.Command.ComponentCreationCommand> CreateComponentCreationCommand { get; set; }

        /// <summary>
        /// Adds a child node under the category node with the given text, keeping the class name
        /// for later creation.
        /// </summary>
        void AddNode(string parentNodeText, string childNodeText, string className);

    }
}
