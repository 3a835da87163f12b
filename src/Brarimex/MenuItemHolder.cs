/*
 * Value type holding one private ToolStripMenuItem field and no other members.
 */
using System.Windows.Forms;

internal struct MenuItemHolder
{
    private ToolStripMenuItem menuItem;
}
