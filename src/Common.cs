/*
 * Shared types: the item and entity kinds, the relation that links one item to one entity,
 * file-transfer progress reports, and the server interfaces. Through those interfaces links are
 * tested, added and removed, and recordings are read and updated.
 */
using PELDEBEX.ServerCluster.Recording;

namespace PELDEBEX.ServerCluster.Common
{
    public enum ItemType
    {
        RECORDING,
        ITEM_RECORDING
    }

    public enum EntityType
    {
        DEPARTMENT,
        UNIT
    }

    public enum ItemDirection
    {
        NONE
    }

    public class EntityBase
    {
        public EntityType EntityType;
        public int Id;
        public string Name;
    }

    public class ItemNew
    {
        public ItemType ItemType;
        public string Comment;
    }

    /// <summary>
    /// Immutable once built; Drop treats each relation as the link of one item to one entity.
    /// </summary>
    public class ItemRelation
    {
        public ItemRelation(EntityType entityType, int entityId, ItemType itemType, int itemId, ItemDirection direction)
        {
            EntityType = entityType;
            EntityId = entityId;
            ItemType = itemType;
            ItemId = itemId;
            Direction = direction;
        }

        public EntityType EntityType { get; }
        public int EntityId { get; }
        public ItemType ItemType { get; }
        public int ItemId { get; }
        public ItemDirection Direction { get; }
    }

    public delegate void ProgressEventDlg(object sender, FileTransferEventArgs args);

    /// <summary>
    /// In the in-memory server, BytesTransferred is the running total and Message the recording's
    /// name, e.g. 4096 then 5000 of 5000 for a 5000-byte recording.
    /// </summary>
    public class FileTransferEventArgs : System.EventArgs
    {
        public long BytesTransferred;
        public long BytesTotal;
        public string Message;
    }

    public interface IRecordingDB
    {
        event ProgressEventDlg OnProgress;

        RecordingLong Read(int id);
        RecordingShort Update(RecordingShort recording, ItemNew itemNew);
        void CancelFileUpload();
    }

    public interface IServer
    {
        IRecordingDB RecordingDB { get; }
        bool Exists(ItemRelation relation);
        void Link(ItemRelation relation);
        void Unlink(ItemRelation relation);
    }
}
