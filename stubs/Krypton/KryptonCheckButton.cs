// Stand-in for the Krypton Toolkit control of the same name: a thin subclass of the Windows Forms control,
// with only the members the Brarimex code uses.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A button that stays pressed while checked.
    /// </summary>
    public class KryptonCheckButton : CheckBox
    {
        public KryptonCheckButton()
        {
            this.Appearance = Appearance.Button;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Values = new ControlValues(this);
        }

        public ControlValues Values { get; private set; }
    }
}
