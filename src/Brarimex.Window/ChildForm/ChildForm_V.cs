using System;
using System.Windows.Forms;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace Brarimex.Window.ChildForm
{
    /// <summary>
    /// Base of the dockable child form views. A view sets State (usually to DefaultState) before it is shown.
    /// </summary>
    public abstract class ChildForm_V : DockContent, ChildForm_VI, BaseForm_VI
    {
        /// <summary>
        /// Raised with Visible whenever it changes.
        /// </summary>
        public event Action<bool> Form_VisibleChanged;

        public DockState State
        {
            get;
            set;
        }

        /// <summary>
        /// The dock state the view starts in.
        /// </summary>
        public abstract DockState DefaultState { get; }

        /// <summary>
        /// The name a saved dock layout knows the view by; DockPanel Suite reads it through GetPersistString.
        /// </summary>
        public abstract string PersistString { get; }

        /// <summary>
        /// Sets up the controls; a view that has none of its own to set up keeps this one.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public FormResult ShowModal()
        {
            return this.ShowDialog() == DialogResult.OK ? FormResult.OK : FormResult.Cancel;
        }

        protected override string GetPersistString()
        {
            return this.PersistString;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Form_VisibleChanged != null) {
                this.Form_VisibleChanged(this.Visible);
            }
        }
    }
}
