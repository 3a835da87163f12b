using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Design.SettingsForm
{
    /// <summary>
    /// Presenter of a settings dialog: Load fills the view when the form loads, OK closes it with
    /// FormResult.OK and Save runs as it closes, Cancel closes it without saving.
    /// </summary>
    public abstract class DsSettingsForm_P<T> : BaseForm_P<T>
        where T : DsSettingsForm_VI
    {
        private bool isOKClicked = false;

        public abstract void Load();

        public abstract void Save();

        protected override void OnViewSet()
        {
            View.Form_Load = Load;
            View.Form_FormClosing = () =>
                {
                    if (isOKClicked)
                    {
                        Save();
                    }
                    return false;
                };
            View.OkButton_Click = OkButton_Click;
            View.CancelButton_Click = CancelButton_Click;
            View.Message = "";
        }

        private void OkButton_Click()
        {
            View.Message = "";
            isOKClicked = true;
            View.Result = FormResult.OK;
            View.CloseForm();
        }

        private void CancelButton_Click()
        {
            View.Result = FormResult.Cancel;
            View.CloseForm();
        }
    }
}
