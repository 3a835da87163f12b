using System;
using System.Windows.Forms;
using Brarimex.Window.Core;

namespace Brarimex.Window.BaseForm
{
    /// <summary>
    /// Base of every dialog view. The presenter sets Result before it calls CloseForm; a form closed any
    /// other way keeps Cancel.
    /// </summary>
    public class BaseForm_V : Form, BaseForm_VI
    {
        private EventHandler form_Load;
        private Func<bool> form_FormClosing;

        public BaseForm_V()
        {
            this.Result = FormResult.Cancel;
        }

        public FormResult Result
        {
            get;
            set;
        }

        /// <summary>
        /// Runs when the form loads. Setting it again replaces the earlier callback.
        /// </summary>
        public Action Form_Load
        {
            set
            {
                this.Load -= this.form_Load;
                this.form_Load = (sender, e) => { value(); };
                this.Load += this.form_Load;
            }
        }

        /// <summary>
        /// Runs when the form is closing; returning true keeps the form open.
        /// </summary>
        public Func<bool> Form_FormClosing
        {
            set
            {
                this.form_FormClosing = value;
            }
        }

        /// <summary>
        /// Sets up the controls; a form that has none of its own to set up keeps this one.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public void CloseForm()
        {
            this.Close();
        }

        public FormResult ShowModal()
        {
            this.ShowDialog();
            return this.Result;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.form_FormClosing != null) {
                e.Cancel = this.form_FormClosing();
            }
            base.OnFormClosing(e);
        }
    }
}
