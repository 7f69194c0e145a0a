/*
 * Base workers for commenting and copying list items, with the server work left to subclasses.
 * Copy first downloads every item into a file, then asks the subclass for the drag object and adds
 * the file paths to it as a file drop.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Library.BaseTreeList;

namespace PELDEBEX.Library.BaseWorker
{
    public abstract class CommentWorker<T>
    {
        protected ctrlBaseTreeList<T> m_treeList;
        protected ItemType m_itemType;

        public T Comment(T args, string comment) => Update(args, new ItemNew { ItemType = m_itemType, Comment = comment });

        protected abstract T Update(T args, ItemNew itemNew);
    }

    public abstract class CopyWorker<T>
    {
        protected ctrlBaseTreeList<T> m_treeList;
        protected ItemType m_itemType;

        public event ProgressEventDlg WorkerProgress;

        public DataObject Copy(IList<T> args)
        {
            // ToArray runs all downloads before GetDragObj is called; if one download throws, Copy
            // throws and no data object is built.
            string[] files = args.Select(item => Download(item, true)).ToArray();
            DataObject dataObj = GetDragObj(args);
            dataObj.SetData(DataFormats.FileDrop, files);
            return dataObj;
        }

        public void Cancel() => CancelDownload();

        protected void OnWorkerProgress(long bytesTransferred, long bytesTotal, string message)
        {
            // With no subscribers nothing is raised.
            WorkerProgress?.Invoke(this, new FileTransferEventArgs { BytesTransferred = bytesTransferred, BytesTotal = bytesTotal, Message = message });
        }

        protected abstract string Download(T args, bool ifRaiseProgress);

        protected abstract void CancelDownload();

        protected abstract DataObject GetDragObj(IList<T> args);
    }
}
