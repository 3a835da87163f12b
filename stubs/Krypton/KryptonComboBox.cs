// Stand-in for the Krypton Toolkit control of the same name: a thin subclass of the Windows Forms control,
// with only the members the Brarimex code uses.
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Designer code brackets its set-up with ISupportInitialize; the list is not redrawn in between.
    /// </summary>
    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit()
        {
            this.BeginUpdate();
        }

        public void EndInit()
        {
            this.EndUpdate();
        }
    }
}
