// Stand-in for the Krypton Toolkit's palette content of a label (its StateCommon): plain classes, not controls,
// that hand the short text font on to the Windows Forms control owning them; only the members the Brarimex code uses.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// The StateCommon of a label; only its short text font is used, and that is the owning control's Font.
    /// </summary>
    public class PaletteContent
    {
        public PaletteContent(Control owner)
        {
            this.ShortText = new PaletteContentText(owner);
        }

        public PaletteContentText ShortText { get; private set; }
    }

    public class PaletteContentText
    {
        private readonly Control owner;

        public PaletteContentText(Control owner)
        {
            this.owner = owner;
        }

        public Font Font
        {
            get { return this.owner.Font; }
            set { this.owner.Font = value; }
        }
    }
}
