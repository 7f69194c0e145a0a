// Stand-in for the recording server, which cannot be had here: it keeps everything in memory.
using System;
using System.Collections.Generic;
using System.IO;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Recording;

namespace PELDEBEX.Stubs
{
    public class RecordingServer : IServer, IRecordingDB
    {
        private readonly Dictionary<int, RecordingShort> m_recordings = new Dictionary<int, RecordingShort>();
        private readonly Dictionary<int, byte[]> m_contents = new Dictionary<int, byte[]>();
        private readonly HashSet<string> m_relations = new HashSet<string>();
        private volatile bool m_cancel;

        public event ProgressEventDlg OnProgress;

        public IRecordingDB RecordingDB => this;

        public void Add(RecordingShort recording, byte[] content)
        {
            m_recordings[recording.Id] = recording;
            m_contents[recording.Id] = content;
        }

        public RecordingLong Read(int id)
        {
            byte[] content = m_contents[id];
            var recording = new RecordingLong { Id = id, Name = m_recordings[id].Name, Comment = m_recordings[id].Comment, TempLoc = Path.GetTempFileName() };
            m_cancel = false;
            using (var file = File.Create(recording.TempLoc))
            {
                for (int done = 0; done < content.Length && !m_cancel;)
                {
                    file.Write(content, done, Math.Min(4096, content.Length - done));
                    done = (int)file.Position;
                    OnProgress?.Invoke(this, new FileTransferEventArgs { BytesTransferred = done, BytesTotal = content.Length, Message = recording.Name });
                }
            }
            if (m_cancel)
            {
                File.Delete(recording.TempLoc);
                throw new OperationCanceledException();
            }
            return recording;
        }

        public RecordingShort Update(RecordingShort recording, ItemNew itemNew)
        {
            RecordingShort stored = m_recordings[recording.Id];
            stored.Comment = itemNew.Comment;
            return new RecordingShort { Id = stored.Id, Name = stored.Name, Comment = stored.Comment };
        }

        public void CancelFileUpload() => m_cancel = true;

        public bool Exists(ItemRelation relation) => m_relations.Contains(Key(relation));

        public void Link(ItemRelation relation) => m_relations.Add(Key(relation));

        public void Unlink(ItemRelation relation) => m_relations.Remove(Key(relation));

        private static string Key(ItemRelation r) => $"{r.EntityType} {r.EntityId} {r.ItemType} {r.ItemId}";
    }
}
