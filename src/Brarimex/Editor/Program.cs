using System;
using System.Windows.Forms;
using Brarimex.Editor.UserForm.MainForm;

namespace Brarimex.Editor
{
    internal static class Program
    {
        /// <summary>
        /// Starts the editor: builds the main window's presenter and view and runs the window until it
        /// closes.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (var mainForm_P = new MainForm_P())
            {
                var mainForm_V = new MainForm_V();
                mainForm_P.View = mainForm_V;
                Application.Run(mainForm_V);
            }
        }
    }
}
