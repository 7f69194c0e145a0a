/*
 * Updates the recording held in tree-list event args by passing it to a recording database, then
 * returns the same args object holding the recording the database returned. The one-argument
 * constructor takes the database from ServerProvider.Server; the two-argument constructor accepts
 * any IRecordingDB.
 */
#region

using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;

#endregion

namespace PELDEBEX.Client.Recording.ListPanel
{
    public class CommentWorker : PELDEBEX.Library.BaseWorker.CommentWorker<NewRecordingEventArgs>
    {
        private readonly IRecordingDB m_itemDB;

        public CommentWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList)
            : this(treeList, ServerProvider.Server.RecordingDB)
        {
        }

        public CommentWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList, IRecordingDB itemDB)
        {
            // m_treeList and m_itemType are not declared in this class, so these assignments set
            // inherited state, and the item type is fixed to RECORDING.
            m_treeList = treeList;
            m_itemDB = itemDB;
            m_itemType = ItemType.RECORDING;
        }

        protected override NewRecordingEventArgs Update(NewRecordingEventArgs args, ItemNew itemNew)
        {
            // The args are changed in place rather than copied.
            args.Recording = m_itemDB.Update(args.Recording, itemNew);
            return args;
        }
    }
}
