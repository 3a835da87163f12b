// Stand-in for the Krypton Toolkit control of the same name: a thin subclass of the Windows Forms control,
// with only the members the Brarimex code uses.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// The Values of a label or button: its text is the owning control's Text.
    /// </summary>
    public class ControlValues
    {
        private readonly Control owner;

        public ControlValues(Control owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return this.owner.Text; }
            set { this.owner.Text = value; }
        }
    }
}
