/*
 * Tests the recording workers against the in-memory server. A comment must reach the server, and a
 * copy must write one file per recording and report progress. A cancel from a progress report must
 * end the copy. Dropping on a unit must move, copy or refuse, depending on the answer and the
 * existing links. Each test gets a fresh server and list from the constructor, which also installs
 * the server in ServerProvider.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Recording.Action.DragItems;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Recording;
using PELDEBEX.Stubs;
using Xunit;

namespace PELDEBEX.Client.Recording.ListPanel
{
    // One class, as the tests share ServerProvider.Server.
    public class WorkerTests
    {
        /// <summary>
        /// The question Drop shows before moving "Call 1" to the unit "North"; the duplicate row
        /// expects a different text.
        /// </summary>
        private const string Confirm = "Move recording \"Call 1\" to unit \"North\"?";
        private readonly RecordingServer m_server = new RecordingServer();
        private readonly ctrlBaseTreeList<NewRecordingEventArgs> m_treeList = new ctrlBaseTreeList<NewRecordingEventArgs>();
        private readonly EntityBase m_department = new EntityBase { EntityType = EntityType.DEPARTMENT, Id = 1 };
        private readonly EntityBase m_unit = new EntityBase { EntityType = EntityType.UNIT, Id = 2, Name = "North" };
        private readonly NewRecordingEventArgs[] m_items = new NewRecordingEventArgs[2];

        // "Call 1" (5000 bytes) and "Call 2" (10000), in the department and in the list.
        public WorkerTests()
        {
            ServerProvider.Server = m_server;
            for (int id = 1; id <= 2; id++)
            {
                m_server.Add(new RecordingShort { Id = id, Name = "Call " + id }, new byte[id * 5000]);
                m_server.Link(Relation(m_department, id));
                // The items hold their own RecordingShort objects, not the ones the server stores.
                // That is why the comment test checks the worker's result and a fresh Read
                // separately.
                m_items[id - 1] = new NewRecordingEventArgs { Recording = new RecordingShort { Id = id, Name = "Call " + id } };
                m_treeList.AddItem("", m_items[id - 1]);
            }
        }

        private static ItemRelation Relation(EntityBase entity, int id) =>
            new ItemRelation(entity.EntityType, entity.Id, ItemType.RECORDING, id, ItemDirection.NONE);

        [Fact]
        public void CommentIsSavedOnTheServer()
        {
            Assert.Equal("ok", new CommentWorker(m_treeList).Comment(m_items[0], "ok").Recording.Comment);
            // Read returns the stored comment and also writes a temporary file of the content.
            Assert.Equal("ok", m_server.Read(1).Comment);
        }

        [Fact]
        public void CopyReadsEachRecordingIntoAFile()
        {
            var worker = new CopyWorker(m_treeList, m_department);
            string progress = "";
            worker.WorkerProgress += (sender, e) => progress += $"{e.Message} {e.BytesTransferred}/{e.BytesTotal}, ";

            DataObject data = worker.Copy(m_items);

            Assert.Equal(new long[] { 5000, 10000 }, ((string[])data.GetData(DataFormats.FileDrop)).Select(file => new FileInfo(file).Length));
            // Reads go in 4096-byte chunks, each report carrying the running total: 5000 bytes
            // give 4096 and 5000, and 10000 bytes give 4096, 8192 and 10000.
            Assert.Equal("Call 1 4096/5000, Call 1 5000/5000, Call 2 4096/10000, Call 2 8192/10000, Call 2 10000/10000, ", progress);
            var drag = (RecordingDragItem)data.GetData(typeof(RecordingDragItem));
            Assert.Equal(m_items, drag.Items);
            Assert.Equal(CopyType.Copy, drag.CopyType);
            Assert.Same(m_department, drag.FromEntity);
        }

        [Fact]
        public void CancelFromAProgressReportStopsTheCopy()
        {
            var worker = new CopyWorker(m_treeList, m_department);
            // The first report already cancels, while "Call 1" is being read, and Copy is expected
            // to throw OperationCanceledException.
            worker.WorkerProgress += (sender, e) => worker.Cancel();

            Assert.Throws<OperationCanceledException>(() => worker.Copy(m_items));
        }

        /// <summary>
        /// Replaces the message box: it returns the set answer and keeps the last text shown, so
        /// Drop runs without any dialog.
        /// </summary>
        private class AnsweringMoveWorker : MoveWorker
        {
            public DialogResult Answer;
            public string Message;

            public AnsweringMoveWorker(ctrlBaseTreeList<NewRecordingEventArgs> treeList) : base(treeList) { }

            protected override DialogResult ShowMessage(string text, MessageBoxButtons buttons)
            {
                Message = text;
                return Answer;
            }
        }

        // stays: "Call 1" is still in the department and in the list.
        [Theory]
        [InlineData(CopyType.Cut, DialogResult.Yes, false, Confirm, false)]
        [InlineData(CopyType.Cut, DialogResult.No, false, Confirm, true)]
        [InlineData(CopyType.Copy, DialogResult.Yes, false, Confirm, true)]
        [InlineData(CopyType.Cut, DialogResult.Yes, true, "Recording \"Call 1\" is already in unit \"North\".", true)]
        public void DropOnAUnit(CopyType copyType, DialogResult answer, bool alreadyInUnit, string message, bool stays)
        {
            // CutWorker is used as a CopyWorker; its data object makes Drop take the cut path.
            CopyWorker copier = copyType == CopyType.Cut ? new CutWorker(m_treeList, m_department) : new CopyWorker(m_treeList, m_department);
            DataObject data = copier.Copy(new[] { m_items[0] });
            if (alreadyInUnit)
                m_server.Link(Relation(m_unit, 1));
            var mover = new AnsweringMoveWorker(m_treeList) { Answer = answer };

            mover.Drop(data, m_unit);

            Assert.Equal(message, mover.Message);
            // In the duplicate row the unit link comes from the setup above, not from Drop.
            Assert.Equal(answer == DialogResult.Yes, m_server.Exists(Relation(m_unit, 1)));
            Assert.Equal(stays, m_server.Exists(Relation(m_department, 1)));
            // Only a cut that goes ahead removes the node, leaving one of the two.
            Assert.Equal(stays ? 2 : 1, m_treeList.Nodes.Count);
        }
    }
}
