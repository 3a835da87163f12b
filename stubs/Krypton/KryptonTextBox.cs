// Stand-in for the Krypton Toolkit control of the same name: a thin subclass of the Windows Forms control,
// with only the members the Brarimex code uses.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonTextBox : TextBox
    {
    }
}
