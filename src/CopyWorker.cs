/*
 * Copies recordings out of a tree list. It downloads a recording through the recording database
 * and passes transfer progress on to the base worker. It also packs the selected items into a
 * drag-and-drop data object marked as a copy, together with the entity they came from. Download,
 * CancelDownload and GetDragObj override the generic base worker; the public constructor binds the
 * worker to the server's recording database.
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

namespace PELDEBEX.Client.Recording.ListPanel
{
    public class CopyWorker : PELDEBEX.Library.BaseWorker.CopyWorker<NewRecordingEventArgs>
    {
        /// <summary>
        /// Recording store used for reads, progress events and cancellation; it is set once in the
        /// constructor.
        /// </summary>
        private readonly IRecordingDB m_itemDB;

        protected EntityBase m_fromEntity;

        /// <summary>
        /// Chains to the private constructor with the server's recording database, then records the
        /// source entity for later drag data.
        /// </summary>
        public CopyWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList, EntityBase fromEntity)
            : this(treeList, ServerProvider.Server.RecordingDB)
        {
            m_fromEntity = fromEntity;
        }

        private CopyWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList, IRecordingDB itemDB) 
        {
            this.m_treeList = treeList;

            m_itemDB = itemDB;
            this.m_itemType = ItemType.ITEM_RECORDING;
        }

        /// <summary>
        /// Returns the temporary location of the recording just read. The progress handler is
        /// removed in finally, so it is not attached twice on later calls and is not left attached
        /// after a failed read.
        /// </summary>
        protected override string Download(NewRecordingEventArgs args, bool ifRaiseProgress)
        {
            if (ifRaiseProgress)
                m_itemDB.OnProgress += m_itemDB_OnProgress;

            try
            {
                return m_itemDB.Read(args.ItemId).TempLoc;
            }
            finally
            {
                if (ifRaiseProgress)
                    m_itemDB.OnProgress -= m_itemDB_OnProgress;
            }
        }

        void m_itemDB_OnProgress(object sender, FileTransferEventArgs args)
        {
            base.OnWorkerProgress(args.BytesTransferred, args.BytesTotal, args.Message);
        }

        protected override void CancelDownload()
        {
            m_itemDB.CancelFileUpload();
        }

        protected override DataObject GetDragObj(IList<NewRecordingEventArgs> args)
        {
            NewRecordingEventArgs[] items = new NewRecordingEventArgs[args.Count];

            for (int i = 0; i < args.Count; i++)
            {
                items[i] = args[i];
            }

            // The CopyType.Copy flag is the only difference from the cut worker's version of this
            // method.
            RecordingDragItem dragItem = new RecordingDragItem("Recording.ListPanel.Modules.ctrlRecordingList", items, CopyType.Copy, m_fromEntity);
            DataObject dataObj = new DataObject();
            // The drag item is stored under its own type as the format key.
            dataObj.SetData(typeof(RecordingDragItem), dragItem);

            return dataObj;
        }
    }
}
