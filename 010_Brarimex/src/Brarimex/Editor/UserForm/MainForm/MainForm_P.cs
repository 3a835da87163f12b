using WeifenLuo.WinFormsUI.Docking;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ParentForm;

namespace Brarimex.Editor.UserForm.MainForm
{
    /// <summary>
    /// Presenter of the main window. It sets the view's menu actions and hosts the dockable child
    /// forms of the plugins.
    /// </summary>
    public class MainForm_P : BaseForm_P<MainForm_VI>, ParentForm_PI
    {
        protected override void OnViewSet()
        {
            base.OnViewSet();
            this.View.FileExitMenuItem_Click = this.FileExitMenuItem_Click;
            this.View.HelpVersionMenuItem_Click = this.HelpVersionMenuItem_Click;
        }

        #region ParentForm_PI Members

        public void ShowChild(DockContent dockContent, DockState dockState)
        {
            this.View.ShowChild(dockContent, dockState);
        }

        #endregion

        private void FileExitMenuItem_Click()
        {
            this.View.CloseForm();
        }

        /// <summary>
        /// Shows the about box with the product version.
        /// </summary>
        private void HelpVersionMenuItem_Click()
        {
            using (var licenseForm = new LicenseForm())
            {
                licenseForm.ShowModal();
            }
        }
    }
}
