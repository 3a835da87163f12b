using System.Windows.Forms;

namespace Brarimex.Window.Utility
{
    public static class TreeNodeCollectionUtils
    {
        /// <summary>
        /// Returns the first node of the collection (not of its subtrees) whose text is the given text, or null.
        /// </summary>
        public static TreeNode FindTreeNodeByText(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes) {
                if (node.Text == text) {
                    return node;
                }
            }
            return null;
        }
    }
}
