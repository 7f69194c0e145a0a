/*
 * Keeps list items in the Tag of top-level tree nodes. RemoveItem deletes the first top-level node
 * whose Tag equals the item, does nothing when none does, and never looks at child nodes.
 */
using System.Linq;
using System.Windows.Forms;

namespace PELDEBEX.Library.BaseTreeList
{
    public class ctrlBaseTreeList<T> : TreeView
    {
        public TreeNode AddItem(string text, T item)
        {
            TreeNode node = Nodes.Add(text);
            node.Tag = item;
            return node;
        }
    }

    public class TreeListHandler<T>
    {
        private readonly ctrlBaseTreeList<T> m_treeList;

        public TreeListHandler(ctrlBaseTreeList<T> treeList)
        {
            m_treeList = treeList;
        }

        public void RemoveItem(T item) =>
            m_treeList.Nodes.Cast<TreeNode>().FirstOrDefault(node => Equals(node.Tag, item))?.Remove();
    }
}
