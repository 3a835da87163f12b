using System.Windows.Forms;

namespace Brarimex.Window.Utility
{
    /// <summary>
    /// Message boxes with an OK button, named after the button and the icon.
    /// </summary>
    public static class MessageBoxUtils
    {
        public static DialogResult ShowOkWarningMessage(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowOkErrorMessage(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
