/*
 * Moves or copies dragged items onto a target entity on the server. Drop unpacks the drag object
 * stored under its own type. For each item it asks the subclass for relations: the last is the new
 * link, and the earlier ones are the current links. The subclass also supplies the message texts
 * and the handler that removes a cut item from the tree list. ShowMessage can be overridden to
 * answer without a message box.
 */
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Recording.Action.DragItems;
using PELDEBEX.Library.BaseTreeList;

namespace PELDEBEX.Client.Base.ListPanel
{
    public class AssociateArgs
    {
        public EntityBase MoveToEntity;
        public EntityBase Parent;
    }

    public abstract class BaseMoveWorker<TDrag, TArgs> where TDrag : DragItem<TArgs>
    {
        protected ctrlBaseTreeList<TArgs> m_treeList;
        protected AssociateArgs m_associateArgs;
        protected TreeListHandler<TArgs> m_treeListHandler;

        protected BaseMoveWorker(ctrlBaseTreeList<TArgs> treeList)
        {
            m_treeList = treeList;
        }

        protected abstract string GetDuplicateString(TArgs args);
        protected abstract string GetConfirmMoveString(TArgs args);
        protected abstract ItemRelation[] GetRelations(TArgs args);

        protected abstract TreeListHandler<TArgs> TreeListHandler { get; }

        /// <summary>
        /// Links each dropped item to moveTo when the user agrees; a cut also unlinks and removes it.
        /// </summary>
        public void Drop(IDataObject data, EntityBase moveTo)
        {
            TDrag drag = (TDrag)data.GetData(typeof(TDrag));
            // Set before any per-item call, so overrides can read the target and the source entity
            // through m_associateArgs.
            m_associateArgs = new AssociateArgs { MoveToEntity = moveTo, Parent = drag.FromEntity };
            IServer server = ServerProvider.Server;
            foreach (TArgs item in drag.Items)
            {
                ItemRelation[] relations = GetRelations(item);
                // GetRelations must return at least one relation; with none, this index is -1 and
                // throws.
                ItemRelation target = relations[relations.Length - 1];
                // Checked before asking, so a duplicate gets only the notice and nothing changes.
                if (server.Exists(target))
                {
                    ShowMessage(GetDuplicateString(item), MessageBoxButtons.OK);
                    continue;
                }
                if (ShowMessage(GetConfirmMoveString(item), MessageBoxButtons.YesNo) != DialogResult.Yes)
                    continue;
                if (drag.CopyType == CopyType.Cut)
                {
                    // Stops before the last index, so the target relation itself is never
                    // unlinked.
                    for (int i = 0; i < relations.Length - 1; i++)
                        server.Unlink(relations[i]);
                    TreeListHandler.RemoveItem(item);
                }
                server.Link(target);
            }
        }

        protected virtual DialogResult ShowMessage(string text, MessageBoxButtons buttons) =>
            MessageBox.Show(text, string.Empty, buttons);
    }
}
