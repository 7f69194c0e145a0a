/*
 * Carries the dragged items, whether they are copied or cut, and the entity they came from. A data
 * object finds it by its type's full name, so a drop must ask for the same concrete type, such as
 * RecordingDragItem.
 */
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;

namespace PELDEBEX.Client.Framework.Recording.Action.DragItems
{
    public class DragItem<T>
    {
        public DragItem(string source, T[] items, CopyType copyType, EntityBase fromEntity)
        {
            Source = source;
            Items = items;
            CopyType = copyType;
            FromEntity = fromEntity;
        }

        public string Source { get; }
        public T[] Items { get; }
        public CopyType CopyType { get; }
        public EntityBase FromEntity { get; }
    }

    public class RecordingDragItem : DragItem<NewRecordingEventArgs>
    {
        public RecordingDragItem(string source, NewRecordingEventArgs[] items, CopyType copyType, EntityBase fromEntity)
            : base(source, items, copyType, fromEntity) { }
    }
}
