// Stand-in for the Krypton Toolkit control of the same name: a thin subclass of the Windows Forms control,
// with only the members the Brarimex code uses.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            this.AutoSize = true;
            this.Values = new ControlValues(this);
            this.StateCommon = new PaletteContent(this);
        }

        public ControlValues Values { get; private set; }

        public PaletteContent StateCommon { get; private set; }
    }
}
