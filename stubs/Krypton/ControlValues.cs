// Stand-in for the Values object of the Krypton Toolkit's labels and buttons: a plain class, not a control,
// that hands its Text on to the Windows Forms control owning it; only the members the Brarimex code uses.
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
