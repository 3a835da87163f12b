/*
 * Generic presenter base for component edit dialogs, driving them through callbacks it installs on
 * the view. OnViewSet attaches load, closing, OK and Cancel handlers. Loading calls Load. OK calls
 * Check: null accepts the input, marks OK and closes the form, while any other string is shown and
 * keeps the form open. On closing, Save runs only after an accepted OK, and a failure in Save
 * switches the result to Cancel. Each handler logs entry and exit, and logs and swallows
 * exceptions instead of letting them reach the form.
 */
using System.Windows.Forms;
using Brarimex.Window.BaseForm;
using Brarimex.Design.Component;
using Brarimex.Window.Core;
using System.Reflection;
using Brarimex.Utility.Log;

namespace Brarimex.Design.EditForm
{
    public abstract class DsEditForm_P<T1, T2> : BaseForm_P<T1>
        where T1 : DsEditForm_VI
        where T2 : DsHasDetailInfoList
    {
        private static readonly Logger logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public DsEditForm_P(T2 com)
        {
            Component = com;
        }

        /// <summary>
        /// Set only by the constructor, through the private setter.
        /// </summary>
        private T2 component;
        protected T2 Component
        {
            get
            {
                return component;
            }
            private set
            {
                component = value;
            }
        }

        public virtual void Load()
        {

        }

        public virtual void Save()
        {

        }

        /// <summary>
        /// Returning null accepts the input; any string is shown as the view's message and keeps
        /// the form open.
        /// </summary>
        public virtual string Check()
        {
            return null;
        }

        /// <summary>
        /// Set only when OK passes Check; Cancel, Escape or closing the window leave it false, so
        /// Save is skipped.
        /// </summary>
        bool isOKClicked = false;

        protected override void OnViewSet()
        {
            View.Form_Load = Form_LoadInternal;
            // Runs the internal closing handler and returns false in every case, whether or not
            // Save succeeded.
            View.Form_FormClosing = ()=>
                {
                    Form_FormClosing_Internal();
                    return false;
                };
            View.OkButton_Click = OkButton_Click;
            View.CancelButton_Click = CancelButton_Click;
            View.Message = "";
        }

        protected virtual void OkButton_Click()
        {
            try
            {
                logger.BeginMethod(MethodBase.GetCurrentMethod());
                var message = Check();
                if(message == null)
                {
                    View.Message = "";
                    // The flag is set before CloseForm so that the closing handler, which decides
                    // from it whether to save, sees the OK.
                    isOKClicked = true;
                    View.Result = FormResult.OK;
                    View.CloseForm();
                }
                else
                {
                    View.Message = message;
                }
            }
            catch(System.Exception e)
            {
                // An exception from Check is only logged; the form is neither closed nor given a
                // result.
                logger.Error(e.Message, e);
            }
            finally
            {
                logger.EndMethod(MethodBase.GetCurrentMethod());
            }
        }

        protected virtual void CancelButton_Click()
        {
            try
            {
                logger.BeginMethod(MethodBase.GetCurrentMethod());
                CloseByCancel();
            }
            catch(System.Exception e)
            {
                logger.Error(e.Message, e);
            }
            finally
            {
                logger.EndMethod(MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Shared by the Cancel button and the Escape key; it sets Cancel without touching
        /// isOKClicked.
        /// </summary>
        void CloseByCancel()
        {
            View.Result = FormResult.Cancel;
            View.CloseForm();
        }

        protected virtual void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Escape, with no Alt, Ctrl or Shift held, cancels the dialog.
            if(e.Alt == false && e.Control == false && e.Shift == false)
            {
                if(e.KeyCode == Keys.Escape)
                {
                    CloseByCancel();
                }
            }
        }

        private void Form_LoadInternal()
        {
            try
            {
                logger.BeginMethod(MethodBase.GetCurrentMethod());
                Load();
            }
            catch(System.Exception e)
            {
                // A failure in Load is logged and not rethrown, so the view keeps whatever values
                // it held.
                logger.Error(e.Message, e);
            }
            finally
            {
                logger.EndMethod(MethodBase.GetCurrentMethod());
            }
        }

        private void Form_FormClosing_Internal()
        {
            try
            {
                logger.BeginMethod(MethodBase.GetCurrentMethod());
                if(isOKClicked)
                {
                    Save();
                }
            }
            catch(System.Exception e)
            {
                logger.Error(e.Message, e);
                // Edits that could not be saved are not reported as OK.
                View.Result = FormResult.Cancel;
            }
            finally
            {
                logger.EndMethod(MethodBase.GetCurrentMethod());
            }
        }
    }
}
