/*
 * Supplies the recording-specific parts of a tree-list move: localized duplicate and confirm
 * messages, the relation records that tie the recording to entities, and a tree-list handler that
 * is created on first use. Both messages fill their different localized templates with the same
 * three values: the recording name, the target entity's type name and the target's name.
 * m_associateArgs comes from the base worker and must be filled before these members run.
 */
#region

using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Framework.Recording.Action.DragItems;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.Library.BaseWorker;
using PELDEBEX.Client.Language;

#endregion

namespace PELDEBEX.Client.Recording.ListPanel
{
    public class MoveWorker : Base.ListPanel.BaseMoveWorker<RecordingDragItem, NewRecordingEventArgs>
    {
        public MoveWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList)
            : base(treeList)
        {
        }

        protected override string GetDuplicateString(NewRecordingEventArgs args)
        {
            return string.Format(LanguageService.GetString("Dialog.Recording.1"), args.Recording.Name,
                Library.ClientLibrary.Entity.GetCurrentEntityName(m_associateArgs.MoveToEntity.EntityType, true),
                m_associateArgs.MoveToEntity.Name);
        }

        protected override string GetConfirmMoveString(NewRecordingEventArgs args)
        {
            return string.Format(LanguageService.GetString("Dialog.Recording.4"),
                args.Recording.Name,
                Library.ClientLibrary.Entity.GetCurrentEntityName(m_associateArgs.MoveToEntity.EntityType, true),
                m_associateArgs.MoveToEntity.Name);
        }

        protected override ItemRelation[] GetRelations(NewRecordingEventArgs args)
        {
            ItemRelation[] relations;
            // If the parent is a department, two relations are returned: one from the parent and
            // one from the target entity, both to the same recording id with direction NONE. For
            // any other parent, or no parent, only the target relation is returned.
            if (m_associateArgs.Parent != null && m_associateArgs.Parent.EntityType == EntityType.DEPARTMENT)
            {
                relations = new[]
                {
                    new ItemRelation(m_associateArgs.Parent.EntityType, m_associateArgs.Parent.Id,
                        ItemType.RECORDING, args.Recording.Id, ItemDirection.NONE),
                    new ItemRelation(m_associateArgs.MoveToEntity.EntityType,
                        m_associateArgs.MoveToEntity.Id, ItemType.RECORDING,
                        args.Recording.Id, ItemDirection.NONE)
                };
            }
            else
            {
                relations = new[]
                {
                    new ItemRelation(m_associateArgs.MoveToEntity.EntityType,
                        m_associateArgs.MoveToEntity.Id, ItemType.RECORDING,
                        args.Recording.Id, ItemDirection.NONE)
                };
            }
            return relations;
        }


        protected override TreeListHandler<NewRecordingEventArgs> TreeListHandler
        {
            get
            {
                // The handler is built once and reused afterwards, and it wraps whatever
                // m_treeList holds at that first access.
                if (m_treeListHandler == null)
                    m_treeListHandler = new TreeListHandler<NewRecordingEventArgs>(m_treeList);
                return m_treeListHandler;
            }
        }
    }
}
