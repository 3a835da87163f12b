using System;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ParentForm;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Window.ChildForm
{
    /// <summary>
    /// Base of the presenters of dockable child forms, which the main form hosts.
    /// </summary>
    public abstract class ChildForm_P<TView> : BaseForm_P<TView>, ChildForm_PI
        where TView : ChildForm_VI, BaseForm_VI
    {
        protected ChildForm_P(ParentForm_PI parentForm_P)
        {
            this.ParentForm = parentForm_P;
        }

        protected ParentForm_PI ParentForm
        {
            get;
            private set;
        }

        public string PluginDirectoryPath
        {
            protected get;
            set;
        }

        public abstract event Action<bool> Form_VisibleChanged;

        /// <summary>
        /// Docks the view (a ChildForm_V) in the parent form in the view's state.
        /// </summary>
        public void Load()
        {
            this.ParentForm.ShowChild(this.View as DockContent, this.View.State);
        }

        public void Unload()
        {
            this.Dispose();
        }
    }
}
