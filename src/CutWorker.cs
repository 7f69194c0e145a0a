/*
 * Cuts recordings. It takes download, progress and cancellation unchanged from CopyWorker, and
 * builds the same drag data object but marks it as a cut.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Recording;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;

using PELDEBEX.Library.BaseTreeList;

using System.Windows.Forms;
using PELDEBEX.ServerCluster.Recording;

using PELDEBEX.Client.Framework.Recording.Action.DragItems;
using PELDEBEX.Client.Access.Proxy;

using PELDEBEX.Library.BaseWorker;

namespace PELDEBEX.Client.Recording.ListPanel
{
    public class CutWorker : CopyWorker
    {
        public CutWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList, EntityBase fromEntity)
            : base(treeList, fromEntity) { }

        protected override DataObject GetDragObj(IList<NewRecordingEventArgs> args)
        {
            NewRecordingEventArgs[] items = new NewRecordingEventArgs[args.Count];

            for (int i = 0; i < args.Count; i++)
            {
                items[i] = args[i];
            }

            // Same as the copy version apart from CopyType.Cut; the source entity set by the base
            // constructor travels with the items.
            RecordingDragItem dragItem = new RecordingDragItem("Recording.ListPanel.Modules.ctrlRecordingList", items, CopyType.Cut, m_fromEntity);
            DataObject dataObj = new DataObject();
            dataObj.SetData(typeof(RecordingDragItem), dragItem);

            return dataObj;
        }
    }
}
